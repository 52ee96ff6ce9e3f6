using UnityEngine;

/// <summary>
/// Places the lobby's game items: values from DemoIntegrationTests' layout arrays.
/// </summary>
public interface IItemLayout
{
    void SetLayoutValues(object[] settings);
    int GetContentHeight(int itemCount);
    Vector2 GetItemPosition(int index);
    Vector2 GetItemSize();
}
