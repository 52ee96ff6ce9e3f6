/*
 * Drives the lobby scene frame by frame. The tests cover its portrait and landscape layout, the
 * start-up chain from connectivity check to config, push, store and analytics, and the web views
 * it opens for the casino, push links and games. They also check store purchases that unlock games
 * and the profile saves on pause and quit. Each test seeds a saved profile through Profile, then
 * starts the scene. They interact through scene paths, taps, key presses, push deliveries and
 * pause/resume cycles. The static push URL, scene state and store paid flag are reset first, since
 * they outlive a test.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.InternetReachabilityVerifier;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests : EngineTest
{
    public LobbyTests()
    {
        DemoIntegrationTests.PushUrl = string.Empty;
        GameCore.SetScene(GameState.Lobby);
        SoomlaStore.Paid = false;
    }

    static GameObject Find(string path) { return PlayerLoop.Find(path); }

    /// <summary>
    /// Null when no view of that name exists, so tests can wait for a view or assert that it has
    /// closed.
    /// </summary>
    static string Url(string view) { return Find(view) == null ? null : Find(view).GetComponent<UniWebView>().url; }

    static RectTransform Rect(string path) { return Find("GameController/" + path).GetComponent<RectTransform>(); }

    /// <summary>
    /// The lock child being active is what marks a game as locked.
    /// </summary>
    static bool Locked(int item) { return Find("GameController/scroll/content/Game_" + item + "/lock").activeSelf; }

    static void Press(int item) { Find("GameController/scroll/content/Game_" + item).GetComponent<Button>().onClick.Invoke(); }

    static string Casino(string playerId) { return "https://casino.example/lobby?app=slots&subId=" + playerId; }

    // A profile saved by an earlier run; blackscreen set unless this is the first run ever.
    static void Profile(int balance, string registerUrl, bool firstRun, params int[] openGames)
    {
        UserInfoStorage.SaveUserInfo11(new UserInfo { Balance = balance, RegisterURL = registerUrl, OpenGamesIds = openGames.ToList() });
        // Without the blackscreen key the run counts as the first run ever, and the first pause
        // then quits.
        if (!firstRun) PlayerPrefs.SetInt("blackscreen", 1);
    }

    static void StartLobby()
    {
        Scenes.Lobby();
        // The casino view only appears after the connectivity check and config load, so frames run
        // until it has a URL.
        RunUntil(() => Url("CASINO") != null);
    }

    // The "<" of the open web view.
    static void BackToLobby() { Tap(50, 50); }

    static void Resume()
    {
        // A pause followed by a resume, then frames run until no HTTPRequest object remains, so
        // the request started on resume has finished.
        PlayerLoop.Pause(true);
        PlayerLoop.Pause(false);
        RunUntil(() => PlayerLoop.Find("HTTPRequest") == null);
    }

    [Fact]
    public void StartLaysOutTheSavedProfileForThePortraitScreen()
    {
        Profile(250, "", false, 3);
        Scenes.Lobby();
        Frames(1);
        // Four games; in portrait Game_3 starts a new row one row below Game_0: -105 - 235 = -340
        // with the same x.
        Assert.Equal(4, Rect("scroll/content").childCount);
        Assert.Equal(new Vector2(-230, -105), Rect("scroll/content/Game_0").anchoredPosition);
        Assert.Equal(new Vector2(-230, -340), Rect("scroll/content/Game_3").anchoredPosition);
        Assert.Equal(new Vector2(170, 200), Rect("scroll/content/Game_3").sizeDelta);
        Assert.Equal(457, Rect("scroll/content").sizeDelta.y);
        Assert.Equal(new Vector2(0, 860), Rect("coins").anchoredPosition);
        Assert.Equal(new Vector2(0, -200), Rect("scroll").offsetMax);
        Assert.Equal("portrait", Find("GameController/background/front").GetComponent<Image>().sprite.name);
        Assert.Equal("250", Find("GameController/coins").GetComponent<Text>().text);
        Assert.Equal("Gold Rush", Find("GameController/scroll/content/Game_2/name").GetComponent<Text>().text);
        Assert.Equal("gold", Find("GameController/scroll/content/Game_2/icon").GetComponent<Image>().sprite.name);
        // Game_2 is open and Game_1 is locked: the saved open id 3 matches Game_2, just as buying
        // item 1 records id 2 below.
        Assert.True(Locked(1));
        Assert.False(Locked(2));
    }

    [Fact]
    public void AfterTheConnectivityCheckTheServicesPushStoreAndAnalyticsStart()
    {
        Profile(0, "", false);
        StartLobby();
        Assert.Equal("https://casino.example/lobby?app=slots", DemoIntegrationTests.CurrentConfig.redirect);
        Assert.Equal(PlayerPrefs.GetString("onesignal_player_id"), OneSignalController.PlayerId);
        Assert.Contains("[Flurry] session started with key local-flurry-key", Log);
        List<string> cancelled = new List<string>();
        StoreEvents.OnMarketPurchaseCancelled += item => cancelled.Add(item.Name);
        foreach (PayItem pack in GameRepository.GetPacks()) SoomlaStore.BuyMarketItem(pack.PackName, "");
        // With Paid false, each pack purchase is cancelled, and the names arrive in the packs'
        // order.
        Assert.Equal(new[] { "luckysevens", "fruitparty", "goldrush", "starspin" }, cancelled);
    }

    [Fact]
    public void TheCasinoOpensOverTheHiddenLobbyAndItsBackButtonReturns()
    {
        Profile(0, "", false);
        StartLobby();
        // The casino URL is the config's redirect with "&subId=" and the push player id appended.
        Assert.Equal(Casino(OneSignalController.PlayerId), Url("CASINO"));
        // While the casino is open, the state is Unknown and the lobby object is hidden.
        Assert.Equal(GameState.Unknown, GameCore.CurrentState);
        Assert.False(Find("GameController").activeSelf);
        BackToLobby();
        Assert.Null(Find("CASINO"));
        Assert.Equal(GameState.Lobby, GameCore.CurrentState);
        Assert.True(Find("GameController").activeSelf);
    }

    [Fact]
    public void ASavedRegisterUrlOpensInsteadOfTheRedirect()
    {
        Profile(0, "https://casino.example/player/7", false);
        StartLobby();
        Assert.Equal("https://casino.example/player/7", Url("CASINO"));
    }

    [Fact]
    public void APushUrlOpensOnceOnResumeWithoutBackThenTheCasinoAgain()
    {
        Profile(0, "", false);
        StartLobby();
        // A notification with no url in its data leaves PushUrl empty.
        OneSignal.Deliver("news", new Dictionary<string, object>(), true);
        Assert.Equal(string.Empty, DemoIntegrationTests.PushUrl);
        OneSignal.Deliver("offer", new Dictionary<string, object> { { "url", "https://promo.example/offer?id=5" } }, false);
        BackToLobby();
        // The stored push URL is used on resume, not at delivery.
        Resume();
        Assert.Equal("https://promo.example/offer?id=5&subId=" + OneSignalController.PlayerId, Url("PUSH"));
        Assert.Null(Find("CASINO"));
        // The push view opens with no back bar, unlike the casino.
        Assert.DoesNotContain(PlayerLoop.Live(), o => o.name == "WebViewPref(Clone)");
        Resume();
        // The push URL opens only once; the next resume brings back the casino.
        Assert.Equal(Casino(OneSignalController.PlayerId), Url("CASINO"));
    }

    [Fact]
    public void TurningTheScreenRelaysTheSameViewsAndScrollsToTheTop()
    {
        Profile(0, "", false);
        Scenes.Lobby();
        Frames(1);
        GameObject first = Find("GameController/scroll/content/Game_0");
        ScrollRect scroll = Find("GameController/scroll").GetComponent<ScrollRect>();
        // Scrolled to the bottom first, so the jump back to the top after turning can be seen.
        scroll.normalizedPosition = Vector2.zero;
        Screen.SetResolution(1920, 1080, false);
        Frames(1);
        // Turning relays out the same item objects rather than creating new ones.
        Assert.Same(first, Find("GameController/scroll/content/Game_0"));
        Assert.Equal(4, Rect("scroll/content").childCount);
        Assert.Equal(new Vector2(170, -420), Rect("scroll/content/Game_3").anchoredPosition);
        Assert.Equal(new Vector2(250, 250), Rect("scroll/content/Game_3").sizeDelta);
        Assert.Equal(555, Rect("scroll/content").sizeDelta.y);
        Assert.Equal(new Vector2(-760, 380), Rect("coins").anchoredPosition);
        Assert.Equal(new Vector2(400, 0), Rect("scroll").offsetMin);
        Assert.Equal("landscape", Find("GameController/background/front").GetComponent<Image>().sprite.name);
        // A normalized y of 1 is the top of the scroll view.
        Assert.Equal(1, scroll.normalizedPosition.y);
        Screen.SetResolution(1080, 1920, false);
        Frames(1);
        // Turning back restores the portrait positions.
        Assert.Equal(new Vector2(-230, -340), Rect("scroll/content/Game_3").anchoredPosition);
    }

    [Fact]
    public void EverySettingsOrderOfTheGridSetsAllSixValues()
    {
        // Three columns from x -230, 230 apart; rows from y 130, 235 apart; items 170 x 200.
        Vector2 size = new Vector2(170, 200);
        // The same six values in three argument orders; any order must give the same grid.
        foreach (System.Action<GridItemLayout> apply in new System.Action<GridItemLayout>[]
        {
            grid => grid.ApplyLayoutSettings(new object[] { 3, 130, 235, 230, -230, size }),
            grid => grid.ApplyCompactSettings(new object[] { 3, 130, 0, 0, 235, size, -230, 230 }),
            grid => grid.ApplyWideSettings(new object[] { 3, 130, 230, -230, 235, size }),
        })
        {
            GridItemLayout layout = new GridItemLayout();
            apply(layout);
            // Index 4 sits in column 1, so x = -230 + 230 = 0.
            Assert.Equal(new Vector2(0, -340), layout.GetItemPosition(4));
            Assert.Equal(size, layout.GetItemSize());
        }
    }

    [Fact]
    public void GridSlotsFillTheFirstRowBeforeTheNext()
    {
        GridItemLayout layout = new GridItemLayout();
        // Slot i sits in column i % 3 and row i / 3; for example, slot 4 is at x = -230 + 230 = 0
        // and y = -(130 + 235) = -365.
        Vector2[] slots = { new Vector2(-230, -130), new Vector2(0, -130), new Vector2(230, -130), new Vector2(-230, -365), new Vector2(0, -365), new Vector2(230, -365) };
        for (int i = 0; i < slots.Length; i++)
        {
            Assert.Equal(slots[i], layout.GetSlotPosition(i));
            Assert.Equal(slots[i], layout.GetSlotPositionAlt(i));
            Assert.Equal(slots[i], layout.GetSlotPositionBase(i));
        }
    }

    [Fact]
    public void AnUnlockedGameOpensAndEscapeClosesItOnlyOnline()
    {
        Profile(0, "", false, 3);
        StartLobby();
        BackToLobby();
        Press(2);
        Assert.Equal("https://games.example/gold?lang=en", Url("GAME"));
        Assert.Equal(GameState.Slots, GameCore.CurrentState);
        Assert.False(Find("GameController").activeSelf);
        // Offline, Escape must leave the game open.
        Find("InternetChecker").GetComponent<InternetReachabilityVerifier>().status = InternetReachabilityVerifier.Status.Offline;
        Input.PressKey(KeyCode.Escape);
        Frames(2);
        Assert.NotNull(Find("GAME"));
        Find("InternetChecker").GetComponent<InternetReachabilityVerifier>().status = InternetReachabilityVerifier.Status.NetVerified;
        Input.PressKey(KeyCode.Escape);
        Frames(2);
        Assert.Null(Find("GAME"));
        Assert.True(Find("GameController").activeSelf);
    }

    [Fact]
    public void ALockedGameIsBoughtThroughTheStoreAndStaysLockedUnpaid()
    {
        Profile(0, "", false);
        StartLobby();
        Press(1);
        Assert.True(Locked(1));
        // Unpaid, the store cancels, the game stays locked and the cancel is logged with the
        // game's name.
        Assert.Contains("[GameView] Purchase cancelled: Fruit Party", Log);
        // A coin pack id with no matching item only logs.
        PaymentManager.Instance.BuyCoins(5, pack => { }, () => { });
        Assert.Contains("[PaymentManager] item not found 5", Log);
        SoomlaStore.Paid = true;
        Press(1);
        // A paid purchase unlocks the game but does not open it.
        Assert.False(Locked(1));
        Assert.Null(Find("GAME"));
        Assert.Equal(new[] { 2 }, GameCore.Instance.CurrentUser.OpenGamesIds);
    }

    [Fact]
    public void TheFirstPauseEverQuitsAndTheProfileIsSavedOnPauseAndQuit()
    {
        // No profile and no blackscreen key, so this is the first run ever.
        StartLobby();
        GameCore.Instance.CurrentUser.Balance = 40;
        PlayerLoop.Pause(true);
        // The first pause asks to quit, marks later runs with blackscreen and saves the balance as
        // it was at that moment.
        Assert.True(PlayerLoop.QuitRequested);
        Assert.True(PlayerPrefs.HasKey("blackscreen"));
        Assert.Equal(40, UserInfoStorage.LoadUserInfo11().Balance);
        GameCore.Instance.CurrentUser.Balance = 60;
        // Quitting saves the profile again, with the newer balance.
        PlayerLoop.Quit();
        Assert.Equal(60, UserInfoStorage.LoadUserInfo11().Balance);
    }

    [Fact]
    public void LaterPausesDoNotQuitAndAFailedConfigLeavesTheServicesWaiting()
    {
        Profile(0, "", false);
        string config = IdsSetting.Instance.GameConfig;
        // IdsSetting.Instance outlives the test, so the finally block puts the real config address
        // back.
        IdsSetting.Instance.GameConfig = "file:missing.json";
        try
        {
            Scenes.Lobby();
            RunUntil(() => Log.Any(line => line.StartsWith("[GameServices] Config not loaded from file:missing.json")));
            PlayerLoop.Pause(true);
            // Profile set blackscreen, so this pause must not quit.
            Assert.False(PlayerLoop.QuitRequested);
        }
        finally
        {
            IdsSetting.Instance.GameConfig = config;
        }
        Frames(5);
        // With no config loaded, the casino never opens, even after more frames.
        Assert.Null(Find("CASINO"));
    }
}
