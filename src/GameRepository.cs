using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The lobby's data, read from the JSON files at ResourcePaths.
/// </summary>
public static class GameRepository
{
    public static List<GameItem> GetGames()
    {
        return Load<List<GameItem>>(ResourcePaths.GamesJsonPath);
    }

    public static List<PayItem> GetPacks()
    {
        return Load<List<PayItem>>(ResourcePaths.BankItemsJsonPath);
    }

    public static List<ItemViewParam> GetViewParams(Orientation orientation)
    {
        return Load<List<ItemViewParam>>(orientation == Orientation.HORIZONTAL ? ResourcePaths.ViewLobbyLandscapeJsonPath : ResourcePaths.ViewLobbyPortraitJsonPath);
    }

    private static T Load<T>(string path)
    {
        return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>(path).text);
    }
}

public class GameItem
{
    public int Id;
    public string name;
    public string icon;
    public string url;
}

/// <summary>
/// A store pack; the pack that unlocks a game has the game's Id.
/// </summary>
public class PayItem
{
    public int Id;
    public string PackName;
}

/// <summary>
/// Size, position and scale of a child of the lobby root, as JSON strings of vectors. An
/// Expanded one is stretched and its values are insets.
/// </summary>
public class ItemViewParam
{
    public string Name;
    public string size;
    public string position;
    public string scale;
    public bool Expanded;
}
