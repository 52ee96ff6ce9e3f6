using System;
using System.Collections.Generic;

/// <summary>
/// The player's profile, saved as JSON by UserInfoStorage.
/// </summary>
[Serializable]
public class UserInfo
{
    public string RegisterURL = string.Empty;
    public List<int> OpenGamesIds = new List<int>();
    public int Balance;

    public int GetBalance()
    {
        return Balance;
    }
}
