/// <summary>
/// Holds the profile that GameCore loaded.
/// </summary>
public static class UserInfoCache
{
    private static UserInfo userInfo;

    public static void Initialize(UserInfo loaded)
    {
        userInfo = loaded;
    }
}
