using UnityEngine;
using UnityEngine.UI;

public class PrefabUGIUSpin : MonoBehaviour
{
	void Update()
	{
		
	}

	void Start()
	{
        Button btn;
        GameObject prefab = Instantiate(Resources.Load("5ReelSlot2D")) as GameObject;
        prefab.GetComponent<SlotSimpleGUI>().enabled = false;
		
        btn = GuiManager.Instance.getButton("Spin");
        
        btn.onClick.AddListener(
            delegate ()
            {
                Debug.Log("Spinning");
                prefab.GetComponent<Slot>().spin(true);            
        });
    }
}
