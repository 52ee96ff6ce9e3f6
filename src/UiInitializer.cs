/// <summary>
/// Hides the lobby under the casino page and asks for the casino at start.
/// </summary>
public static class UiInitializer
{
    public static void Prepare()
    {
        EventBus.Subscribe(EventBus.CasinoOpening, OnCasinoOpening);
    }

    public static void Initialize()
    {
        EventBus.Publish(EventBus.OpenCasinoRequest);
    }

    private static void OnCasinoOpening(object data)
    {
        GameCore.CurrentState = GameState.Unknown;
    }
}
