/*
 * Holds the Resources-relative paths for the icon sprite atlas, prefabs and JSON data as static
 * strings; only the prefabs path ends with a slash.
 */
using UnityEngine;

public class ResourcePaths {
    public static string IconsAtlasPath = "Icons/gamesAtlas";
    public static string PrefabsPath = "Prefabs/";
    public static string GamesJsonPath = "Json/games";
    public static string BankItemsJsonPath = "Json/bankItems";
    public static string ViewLobbyPortraitJsonPath = "Json/ViewLobbyPortrait";
    public static string ViewLobbyLandscapeJsonPath = "Json/ViewLobbyLandscape";
    public static string WebViewPrefPath = "WebViewPref";
}
