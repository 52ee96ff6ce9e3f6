/*
 * Holds static app settings: URL constants, timing values, two layout value sets and a Config
 * fetched over HTTP from GameConfigPath. CurrentConfig stays null until LoadConfig has succeeded
 * once.
 */
using UnityEngine;


public class DemoIntegrationTests
{
    public const string ShareUrlFormat = "https://portal.example/{0}";
    public const string StoppagePageUrl = "file:///android_asset/stoppage.html";
    public const string LockedPageUrl = "file:///android_asset/locked.html";
	
    #region Variables and Constants

    /// <summary>
    /// 1440 minutes times 60 gives 86400 seconds in a day.
    /// </summary>
    public static int SecondsPerDay = 1440 * 60;

	public static int BuildTimestamp = 1475140061;
    public static string PushUrl = string.Empty;

    public static string GameConfigPath { get { return IdsSetting.Instance.GameConfig; } }

    /// <summary>
    /// A failed load leaves this at its previous value, which is null before any success.
    /// </summary>
    private static Config mCurrentConfig = null;

    public static object[] PortraitLayoutValues =
    {
        3,
        130,
        235,
		230,
		-230,
        new Vector2(170f, 200f)
        
    };

    public static object[] LandscapeLayoutValues =
    {
        2,
        120,
        270,
        340,
        -170,
        new Vector2(250f, 250f)
    };

    #endregion

    #region Properties

    public static Config CurrentConfig
    {
        get {return mCurrentConfig;}
    }

    #endregion

    /// <summary>
    /// Loads the configuration from GameConfigPath into CurrentConfig; the callback tells whether
    /// it was loaded.
    /// </summary>
    public static void LoadConfig(System.Action<bool> callback)
    {
        HTTPRequest.CreateRequest().Get(GameConfigPath, response =>
        {
            bool loaded = response.Status == StatusCode.OK;
            if (loaded)
                mCurrentConfig = Newtonsoft.Json.JsonConvert.DeserializeObject<Config>(response.Text);
            // The callback runs after the assignment, so when it gets true, CurrentConfig already
            // holds the new config.
            callback(loaded);
        });
    }

    public static int SecondsSinceUnixEpoch()
    {
        // The cast to int drops fractional seconds, so 12.9 elapsed seconds becomes 12.
        return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
    }
}
