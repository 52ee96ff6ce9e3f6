using UnityEngine;
using Xunit;

public class LobbyTests : EngineTest
{
    static UniWebView View(string name)
    {
        GameObject view = PlayerLoop.Find(name);
        return view == null ? null : view.GetComponent<UniWebView>();
    }

    [Fact]
    public void StartBuildsTheLobbyThenOpensTheCasinoWithTheRedirectAndPlayerId()
    {
        Scenes.Lobby();
        Frames(1);
        Assert.Equal(4, PlayerLoop.Find("GameController/scroll/content").transform.childCount);
        RunUntil(() => View("CASINO") != null);
        Assert.Equal("https://casino.example/lobby?app=slots&subId=" + OneSignalController.LastPayload, View("CASINO").url);
        Assert.False(PlayerLoop.Find("GameController").activeSelf);
    }
}
