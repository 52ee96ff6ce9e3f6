using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin balance in the lobby.
/// </summary>
public class CoinsView : MonoBehaviour
{
    public void Initialization(int balance)
    {
        GetComponent<Text>().text = balance.ToString();
    }
}
