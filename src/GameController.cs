/*
 * Builds and lays out the lobby screen that lists the games. Initialization caches child
 * components, loads the game items and subscribes to orientation and game-state events. It then
 * runs the orientation handler once. That handler picks the layout values, applies per-element
 * view params, swaps the background sprite, sizes the scroll content and creates or repositions
 * one view per game. Views are kept and reused on later orientation changes. DestroyObject removes
 * both subscriptions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Отвечает за отображение экрана лобби со списком игр
/// </summary>
public class GameController : MonoBehaviour
{
    [SerializeField] private Material lockedMaterial;
    /// <summary>
    /// Index 0 is used for horizontal orientation and index 1 for any other, so at least two
    /// sprites are required.
    /// </summary>
    [SerializeField] private List<Sprite> backs;

    private List<GameItem> _gameItems;
    private CoinsView _coinsView;
    private RectTransform _transform;
    private ScrollRect _scrollRect;
    
    public GameObject PrefabGame;
    public RectTransform scrollPanel;
    /// <summary>
    /// Holds one view per game index and persists across orientation changes, so existing views are
    /// moved rather than created again.
    /// </summary>
    private List<RectTransform> gameViews =new List<RectTransform>();
    private IItemLayout _startPositionHelper;

    //Инициализация экрана
    public void Initialization(Orientation orientation)
    { 
        _transform = GetComponent<RectTransform>(); 
        _coinsView = _transform.GetComponentInChildren<CoinsView>();
        _scrollRect = _transform.GetComponentInChildren<ScrollRect>();

        _gameItems = GameRepository.GetGames();
        // With no games it returns before the layout helper and the event subscriptions are set
        // up, so the screen never reacts to later events.
        if (_gameItems.Count == 0) 
        {
            Debug.LogError("[GameController] Not found games");
            return;
        }
        _startPositionHelper = new GridItemLayout(); 

        _coinsView.Initialization(GameCore.Instance.CurrentUser.GetBalance());
        EventBus.Subscribe(EventBus.OrientationChanged, OnOrientationChanged);
        EventBus.Subscribe(EventBus.GameStateChanged, OnGameStateChanged);
        // Lays out the screen right away, because the subscriptions only catch later orientation
        // changes.
        OnOrientationChanged(orientation); 
    }

    public void DestroyObject()
    {
        EventBus.Unsubscribe(EventBus.OrientationChanged, OnOrientationChanged);
        EventBus.Unsubscribe(EventBus.GameStateChanged, OnGameStateChanged);  
    }

    private void OnOrientationChanged(object value)
    {
        Orientation orientation = (Orientation) value;
        
        _startPositionHelper.SetLayoutValues(orientation == Orientation.HORIZONTAL ?	       DemoIntegrationTests.LandscapeLayoutValues 	: DemoIntegrationTests.PortraitLayoutValues);

        ApplyViewParams(GameRepository.GetViewParams(orientation));
 
        _transform.
            FindChild("background/front").
            GetComponent<Image>().sprite = orientation == Orientation.HORIZONTAL ?
            backs[0] :
            backs[1];

        // Keeps the current width and sets the height to the negated content height for the
        // current number of items.
        scrollPanel.sizeDelta = new Vector2(scrollPanel.sizeDelta.x, -_startPositionHelper.GetContentHeight(_gameItems.Count));
        
        BuildGameViews(orientation);
    }

    private void BuildGameViews(Orientation orientation)
    {
        for (int i = 0; i < _gameItems.Count; i++)
        {
            // Existing views are only moved and resized; they are not initialized again with the
            // new orientation.
            if (gameViews.Count > i)
            {
                PlaceGameView(gameViews[i], i);
            } else {
                GameObject gameViewObject = Instantiate(PrefabGame);
                RectTransform rectTransform = gameViewObject.GetComponent<RectTransform>();
                gameViewObject.name = "Game_" + i;
                    
                gameViews.Add(rectTransform);

                rectTransform.parent = scrollPanel;
                    
                rectTransform.localScale = new Vector3(1, 1, 1);

                PlaceGameView(rectTransform, i);
                    
                gameViewObject.GetComponent<GameView>().Initialization(_gameItems[i], orientation);
              
                // Games the user already owns are marked as paid right after their view is
                // created.
                if (GameCore.Instance.CurrentUser.OpenGamesIds.Contains(_gameItems[i].Id))
                {
                    gameViewObject.GetComponent<GameView>().SuccessPay();
                }
            }
        }
        
        // Setting y to 1 scrolls the list back to the top after each rebuild.
        _scrollRect.normalizedPosition = new Vector2(_scrollRect.normalizedPosition.x, 1);
    }

    private void PlaceGameView(RectTransform view, int index)
    {
        view.
            anchoredPosition = _startPositionHelper.
                GetItemPosition(
                    index);
        
        view.sizeDelta = _startPositionHelper.GetItemSize();
    }

    private void ApplyViewParams(List<ItemViewParam> viewParams)
    {
        foreach (ItemViewParam param in viewParams)
        {
            RectTransform rect = 
                _transform.Find(param.Name).
                    GetComponent<RectTransform>();

            Vector2 size = JsonConvert.DeserializeObject<Vector2>(param.size);
            Vector2 position = JsonConvert.DeserializeObject<Vector2>(param.position);

            // Expanded elements stretch, and the two vectors act as edge insets. Position (10,20)
            // and size (30,40) give left 10, bottom 40, right 30 and top 20.
            if (param.Expanded)
            {
                rect.offsetMin = 
                    new Vector2(position.x, size.y);
                    
                rect.offsetMax = 
                    new Vector2(-size.x, -position.y);
            }
            else
            {
                rect.sizeDelta = size;
                rect.anchoredPosition = position;
            }
            
            rect.localScale = JsonConvert.DeserializeObject<Vector3>(param.scale);
        }
    }

    private void OnGameStateChanged(object value)
    { 
        GameState state = (GameState) value;
        // The screen stays active only in the Lobby state. Hiding it keeps the event subscriptions
        // in place.
        SetVisible(state == GameState.Lobby); 
    }

    private void SetVisible(bool visible)
    {
        _transform.gameObject.SetActive(visible);
    }
}
