/*
 * Fills a lobby item's name, icon and lock from a GameItem and sends its Button's clicks to
 * OnClick; every item starts locked until SuccessPay runs. A click on an unlocked item sets the
 * state to Slots and opens the item's url as the GAME web view with zero insets, while a locked
 * item asks PaymentManager to buy it by id.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A game item of the lobby. An unlocked game opens in the GAME view; a locked one is bought
/// through PaymentManager.
/// </summary>
public class GameView : MonoBehaviour
{
    private GameItem _gameItem;
    private bool _locked = true;

    public void Initialization(GameItem gameItem, Orientation orientation)
    {
        _gameItem = gameItem;
        transform.Find("name").GetComponent<Text>().text = gameItem.name;
        transform.Find("icon").GetComponent<Image>().sprite = ResourcesManager.GetIcon(gameItem.icon);
        transform.Find("lock").gameObject.SetActive(true);
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void SuccessPay()
    {
        _locked = false;
        transform.Find("lock").gameObject.SetActive(false);
    }

    private void OnClick()
    {
        if (!_locked)
        {
            GameCore.CurrentState = GameState.Slots;
            GameCore.Instance.ScriptRunner.OpenView("GAME", _gameItem.url, new UniWebViewEdgeInsets(0, 0, 0, 0), new UniWebViewEdgeInsets(0, 0, 0, 0));
            return;
        }

        // Only the success callback records the id and unlocks the item; a cancel only logs, so
        // the next click asks to buy again.
        PaymentManager.Instance.BuyCoins(_gameItem.Id, pack =>
        {
            GameCore.Instance.CurrentUser.OpenGamesIds.Add(_gameItem.Id);
            SuccessPay();
        }, () => Debug.Log("[GameView] Purchase cancelled: " + _gameItem.name));
    }
}
