/// <summary>
/// The game's configuration, loaded from IdsSetting.GameConfig.
/// </summary>
public class Config
{
    public string redirect;
}
