// Stand-in for the AppMetrica analytics SDK's types: the reporter interface and the values that
// its calls take. Nothing is sent anywhere.
public interface ReporterBase
{
    void Initialize();
}

public class YandexAppMetricaConfig { }

public class ClientEventInfo { }
