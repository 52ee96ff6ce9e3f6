/*
 * Draws an immediate-mode Unity GUI for the Slot component on the same GameObject, which Awake
 * fetches before any OnGUI call can use it. Each frame OnGUI optionally opens the pay table
 * window, shows labels and bet controls that depend on the slot's state, and draws the spin button
 * and credit readouts. The show-pays flag, flipped by a button in totalBetGUI, decides whether the
 * window appears.
 */
using UnityEngine;

public class SlotSimpleGUI : MonoBehaviour
{
	public GUISkin skin;
	[HideInInspector] private Slot refSlot;
	private bool _showing_pays;
	
	
	
	
	/// <summary>
	/// Lays out one row per symbol set at y = 60 + 30*set and one column per pay index at x = 250 +
	/// 50*i, so set 2, index 1 lands at (300, 120); symbolSetNames and setPays need at least as
	/// many entries as symbolSets.
	/// </summary>
	private void payWindow(int windowID)
	{
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		GUI.contentColor = Color.black;
		
		for(int set = 0; set < refSlot.symbolSets.Count; set++)
		{
			GUI.Label(new Rect(25, 60 + 30 * set, 200, 50), refSlot.symbolSetNames[set]);
			
			for(int i = 0; i < refSlot.setPays[set].pays.Count; i++)
			{
				// Column headers 1..n are drawn only while handling set 0, so their count follows
				// set 0's pays.
				if(set == 0)
				{
					GUI.Label(new Rect(250 + 50 * i, 30, 50, 50), (i+1).ToString());
				}
				
				string pay = refSlot.setPays[set].pays[i].ToString();
				if(pay == "0")
					pay = "-";
				
				GUI.Label(new Rect(250 + 50 * i, 60 + 30 * set, 50, 50), pay);
			}			
		}
	}



    void OnGUI ()
    {
        GUI.skin = skin;
        // Reset every frame because payWindow leaves the shared skin's labels left-aligned.
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.skin.label.fontSize = 18;
		
		if(_showing_pays)
		{
			Rect window = new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f);
			window = GUI.Window(0, window, payWindow, "Pays");
		}
		
        string spinText = "Spin";
        switch (refSlot.state)
        {
            case SlotState.playingwins:
            {
                // Returning here skips the spin button and credit labels for that frame.
                if (refSlot.refs.winLines.currentWin == null)
                    return;

                GUI.Label(new Rect(0, (Screen.height - 125), Screen.width, 50), refSlot.refs.winLines.currentWin.lineNumber.ToString());
                GUI.Label(new Rect(0, (Screen.height - 75), Screen.width, 50), "Total Won: " + refSlot.refs.credits.lastWin.ToString());

                totalBetGUI();
                break;
            }
            case SlotState.ready:
            {
                totalBetGUI();
                break;
            }
            case SlotState.snapping:
            {
                break;
            }
            case SlotState.spinning:
            {
                spinText = "Stop";
                break;
            }
        }
        // The same call serves as Spin or Stop, depending on the label picked above.
        if (GUI.Button(new Rect(50, (Screen.height-50), 100, 50), spinText))
            refSlot.spin(false);

        GUI.skin.label.fontSize = 22;

        GUI.Label(new Rect(0, 0, Screen.width, 50), "Credits: " + refSlot.refs.credits.totalCreditsReadout().ToString(), GUI.skin.label);
        GUI.Label(new Rect(0, (Screen.height - 50), Screen.width, 50), "Total Bet: " + refSlot.refs.credits.totalBet().ToString());
    }




    private void totalBetGUI()
    {
        if (GUI.Button(new Rect(Screen.width - 250, Screen.height - 50, 100, 50), "Lines Played: " + refSlot.refs.credits.linesPlayed))
            refSlot.refs.credits.incLinesPlayed();

        if (GUI.Button(new Rect(Screen.width - 150, Screen.height - 50, 100, 50), "Bet Per Line: " + refSlot.refs.credits.betPerLine))
            refSlot.refs.credits.incBetPerLine();

        if (GUI.Button(new Rect(Screen.width - 150, 25, 100, 50), "Get Credits"))
            refSlot.refs.credits.depositCredits(100);

		string showing_pays_text = _showing_pays ? "Hide Pays": "Show Pays";
		if(GUI.Button(new Rect(Screen.width - 250, 25, 100, 50), showing_pays_text))
		{
			_showing_pays = !_showing_pays;
		}
    }



	void Awake () {
		refSlot = GetComponent<Slot>();
	}
}
