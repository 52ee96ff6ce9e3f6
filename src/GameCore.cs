/*
 * Runs one persistent Unity component that starts the app's services, tracks game state and screen
 * orientation, and opens casino or push web views through a script bridge. Start waits one frame,
 * subscribes to open-casino requests, claims the static instance, then runs Initialize either at
 * once or when the internet checker reports ready. State and orientation changes are broadcast on
 * the event bus. The user record is loaded lazily into one shared cache and saved on pause and
 * quit, and a resume after initialization hands OpenCasino to the services' resume check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameCore : MonoBehaviour
{
    [SerializeField] private GameController gameController;

    public ScriptBridge ScriptRunner => scriptRunner;
    private GameServices gameServices = new GameServices();
    private ScriptBridge scriptRunner = new ScriptBridge();
    private UserInfo cachedUserInfo;
    /// <summary>
    /// Set at the start of Initialize; until then, returning from pause skips the resume check.
    /// </summary>
    private bool isInitialized;


    /// <summary>
    /// Runs at most once per instance, either directly from Start or from InternetChecker's
    /// Initialization event, and only for the instance that won the singleton check.
    /// </summary>
    private void Initialize()
    {
        Debug.LogError("[GameCore] Initialization");
        isInitialized = true;
        UiInitializer.Prepare();
        gameServices.Initialize();
        SdkInitializer.Initialize();
        ServiceInitializer.Initialize();
        PaymentManager.Instance.Initialization();
        UiInitializer.Initialize();
        Analytics.Flurry.Instance.StartSession(IdsSetting.Instance.Flurry, IdsSetting.Instance.Flurry);
    }

    private void OnOpenCasinoRequested(object data = null)
    {
        // When services are not ready, OpenCasino is queued once on the Ready event; when they
        // are ready, it opens only if nothing is pending.
        if (gameServices.IsReady)
        {
            if (gameServices.PendingCount == 0) OpenCasino();
        }
        else
        {
            // Removing a handler that is not attached is a no-op for C# events, so this pair
            // leaves exactly one OpenCasino on Ready however many requests arrive first.
            gameServices.Ready -= OpenCasino;
            gameServices.Ready += OpenCasino;
        }
    }

    private void OpenCasino()
    {
        // A non-empty PushUrl opens the push view once and is then cleared, so the next request
        // falls through to the casino page.
        if (DemoIntegrationTests.PushUrl != string.Empty)
        {
            // Only the push URL is trimmed before "&subId=" is appended, so it must already carry
            // a query string; "page?a=1 " becomes "page?a=1&subId=" plus the player id.
            ScriptRunner.OpenView("PUSH", DemoIntegrationTests.PushUrl.Trim() + "&subId=" + OneSignalController.PlayerId, null, null, false);
            DemoIntegrationTests.PushUrl = string.Empty;
        }
        else
        {
            EventBus.Publish(EventBus.CasinoOpening);
            // An empty RegisterURL falls back to the configured redirect with the push player id
            // appended as subId.
            var registerUrl = GameCore.Instance.CurrentUser.RegisterURL == string.Empty ? DemoIntegrationTests.CurrentConfig.redirect + "&subId=" + OneSignalController.PlayerId : GameCore.Instance.CurrentUser.RegisterURL;
            // Both insets are all zero, while the push view above passes null for them.
            ScriptRunner.OpenView("CASINO", registerUrl, new UniWebViewEdgeInsets(0, 0, 0, 0), new UniWebViewEdgeInsets(0, 0, 0, 0));
        }
    }


    // ReSharper disable Unity.PerformanceAnalysis
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // In Lobby or any other state, Escape does nothing; the GAME view closes only with
            // connectivity and an open view.
            if (CurrentState == GameState.Slots || CurrentState == GameState.Unknown)
            {
                if (InternetChecker.IsInternet() && ScriptRunner.HasView("GAME"))
                {
                    ScriptRunner.CloseView("GAME");
                    CurrentState = GameState.Lobby;
                }
            }
        }

        // lastScreenSize starts at zero, and Start yields before setting it, so the first Update
        // frame already detects a change and publishes an orientation.
        if (Screen.width != lastScreenSize.x || Screen.height != lastScreenSize.y)
            UpdateOrientation();
    }


    public static GameState GetCurrentState() => currentState;
    public static GameState CurrentState
    {
        get => currentState;
        // Assigns first and then publishes the new value, even when it equals the old one.
        set => EventBus.Publish(EventBus.GameStateChanged, currentState = value);
    }
    /// <summary>
    /// Static, so it is shared by every instance and readable before any instance exists; it starts
    /// in Lobby.
    /// </summary>
    private static GameState currentState = GameState.Lobby;
    /// <summary>
    /// Each of these methods does the same as the CurrentState setter: store, then publish
    /// GameStateChanged.
    /// </summary>
    public static void SetScene(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);
    public static void ChangeScene(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);
    public static void SwitchScene(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);
    public static void SetSceneQuietly(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);
    public static void ApplyScene(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);
    public static void ReplaceScene(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);
    public static void EnterScene(GameState state) => EventBus.Publish(EventBus.GameStateChanged, currentState = state);

    private Orientation orientation;

    private void UpdateOrientation()
    {
        // Width must strictly exceed height for HORIZONTAL, so 1920x1080 is HORIZONTAL while
        // 1080x1920 and a square screen are VERTICAL.
        orientation = Screen.width > Screen.height ? Orientation.HORIZONTAL : Orientation.VERTICAL;
        lastScreenSize = new Vector2(Screen.width, Screen.height);
        EventBus.Publish(EventBus.OrientationChanged, orientation);
    }

    private Vector2 lastScreenSize;

    public Orientation GetOrientation() => orientation;
    public Orientation ReadOrientation() => orientation;
    public Orientation ResolveOrientation() => orientation;
    public Orientation FetchOrientation() => orientation;
    public Orientation Orientation => orientation;

    /// <summary>
    /// Assigned only in Start by the first instance to get past its frame wait; until then it is
    /// null, and OpenCasino reads the user through it.
    /// </summary>
    private static GameCore instance;

    public static GameCore Instance => instance;
    public static GameCore GetGame() => instance;
    public static GameCore FindGame() => instance;
    public static GameCore GetGameInstance() => instance;
    public static GameCore FetchGame() => instance;
    public static GameCore ResolveGame() => instance;
    public static GameCore ReadGame() => instance;
    public static GameCore GetInstance() => instance;
    public static GameCore LoadGame() => instance;

    public ScriptBridge GetScriptRunner() => scriptRunner;
    public ScriptBridge FetchScriptRunner() => scriptRunner;
    public ScriptBridge ReadScriptRunner() => scriptRunner;
    public ScriptBridge ResolveScriptRunner() => scriptRunner;

    /// <summary>
    /// All five accessors share cachedUserInfo, so whichever runs first picks the loader, and
    /// UserInfoCache.Initialize is called only on that load; a null result makes the next call load
    /// again.
    /// </summary>
    public UserInfo CurrentUser
    {
        get
        {
            if (cachedUserInfo == null)
            {
                cachedUserInfo = UserInfoStorage.LoadUserInfo22();
                UserInfoCache.Initialize(cachedUserInfo);
            }

            return cachedUserInfo;
        }
    }

    public UserInfo GetCachedUserInfo()
    {
        if (cachedUserInfo == null)
        {
            cachedUserInfo = UserInfoStorage.LoadUserInfo15();
            UserInfoCache.Initialize(cachedUserInfo);
        }

        return cachedUserInfo;
    }
    public UserInfo GetSavedUserInfo()
    {
        if (cachedUserInfo == null)
        {
            cachedUserInfo = UserInfoStorage.LoadUserInfo11();
            UserInfoCache.Initialize(cachedUserInfo);
        }

        return cachedUserInfo;
    }

    public UserInfo GetLocalUserInfo()
    {
        if (cachedUserInfo == null)
        {
            cachedUserInfo = UserInfoStorage.LoadUserInfo34();
            UserInfoCache.Initialize(cachedUserInfo);
        }

        return cachedUserInfo;
    }

    public UserInfo GetUserInfo()
    {
        if (cachedUserInfo == null)
        {
            cachedUserInfo = UserInfoStorage.LoadUserInfo11();
            UserInfoCache.Initialize(cachedUserInfo);
        }

        return cachedUserInfo;
    }

    // ReSharper disable Unity.PerformanceAnalysis
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // Goes through CurrentUser, so a pause before any access loads the record just to save
            // it.
            UserInfoStorage.SaveUserInfo11(CurrentUser);
            PlayerPrefs.Save();
        }
        else
        {
            if (isInitialized) gameServices.CheckOnResume(OpenCasino);
        }

        // While the key is absent, a pause sets it, saves and quits, so only the first pause ever
        // quits; the user record is saved just before that.
        if (!PlayerPrefs.HasKey("blackscreen"))
        {
            if (pauseStatus)
            {
                PlayerPrefs.SetInt("blackscreen", 1);
                PlayerPrefs.Save();
                Application.Quit();
            }
        }
    }

    private void OnApplicationQuit()
    {
        UserInfoStorage.SaveUserInfo11(CurrentUser);
        PlayerPrefs.Save();
    }

    private IEnumerator Start()
    {
        // Everything below runs one frame later, after Update has already run once.
        yield return new WaitForEndOfFrame();

        EventBus.Subscribe(EventBus.OpenCasinoRequest, OnOpenCasinoRequested);
        // Subscribing here runs before the singleton check, so a duplicate instance
        // unsubscribes before it is destroyed.
        if (instance == null)
        {
            instance = this;
            UpdateOrientation();
            // Receives the orientation that UpdateOrientation computed on the line above.
            gameController.Initialization(orientation);
            // Keeps this component alive across scene loads, so later scenes keep using the same
            // instance.
            DontDestroyOnLoad(this);

            // When the checker is not ready yet, Initialize is attached to its event and runs
            // later.
            if (!InternetChecker.IsInitialized)
                InternetChecker.Initialization += Initialize;
            else
                Initialize();
        }
        else
        {
            EventBus.Unsubscribe(EventBus.OpenCasinoRequest, OnOpenCasinoRequested);
            // Destroys the whole game object of a duplicate, not just this component.
            Destroy(gameObject);
        }
    }
}
