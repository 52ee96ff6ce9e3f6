using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Keys and addresses of the outside services, read once from Resources/IdsSetting.json.
/// </summary>
public class IdsSetting
{
    public string Flurry;
    public string GameConfig;
    public string OneSignalKey;
    public string OneSignalProject;

    private static IdsSetting instance;

    public static IdsSetting Instance
    {
        get
        {
            if (instance == null)
                instance = JsonConvert.DeserializeObject<IdsSetting>(Resources.Load<TextAsset>("IdsSetting").text);
            return instance;
        }
    }
}
