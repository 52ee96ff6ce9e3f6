/*
 * At startup, instantiates the 5ReelSlot2D resource, disables its SlotSimpleGUI, and makes the
 * Spin button call spin(true) on its Slot.
 */
using UnityEngine;

public class PrefabUGIUSpin : MonoBehaviour
{
	void Update()
	{
		
	}

	void Start()
	{
        GameObject prefab = Instantiate(Resources.Load("5ReelSlot2D")) as GameObject;
        prefab.GetComponent<SlotSimpleGUI>().enabled = false;
		
        GuiManager.Instance.getButton("Spin").onClick.AddListener(
            delegate ()
            {
                Debug.Log("Spinning");
                // The delegate captures prefab, so every click spins this same instance.
                prefab.GetComponent<Slot>().spin(true);            
        });
    }
}
