/// <summary>
/// Starts the analytics reporter.
/// </summary>
public static class ServiceInitializer
{
    private static ReporterBase reporter;

    public static void Initialize()
    {
        reporter = new MetricaEventListener();
        reporter.Initialize();
    }
}
