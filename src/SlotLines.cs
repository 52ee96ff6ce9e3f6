/*
 * Draws each slot payline as LineRenderer objects laid over the reel symbols, then shows or hides
 * them by count. On Start it reads the sibling Slot component and, if lines are enabled, builds
 * one inactive holder per line. Each holder gets a colored line and an optional wider stroke line,
 * each drawn both forward and reversed. displayLines and hideLines only toggle these holders, so
 * they have nothing to act on until createPaylines has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotLines : MonoBehaviour
{
	public bool linesEnabled = true;
	public float linesZorder = -0.001f;
	public float payLineWidth = 0.1f;
	public float strokeWidth = 0.075f;
	public Color payLineColor1 = Color.white;
	public Color payLineColor2 = Color.white;
	public Color strokeColor = Color.black;

	public Shader linesShader;

	/// <summary>
	/// Indexed by line number; createLine looks up holder i, so it must be added before createLine
	/// is called.
	/// </summary>
	List<GameObject> linesHolder = new List<GameObject>();
	Slot _slot;

	GameObject paylines;

	void Start()
{
_slot = this.GetComponent<Slot>();
if(linesEnabled)
{
createPaylines();
}
}

	public void createPaylines()
	{

			paylines = new GameObject();
			paylines.name = "Lines";
			paylines.transform.parent = this.transform;

			for (int i = 0; i < _slot.lines.Count; i++)
			{
				List<Vector3> points = getPointsFromSlotLine(i);

				GameObject o = new GameObject("Line" + i);
				o.transform.parent = paylines.transform;
				linesHolder.Add(o);
				// Holders start hidden so lines appear only through displayLines.
				o.SetActive(false);
				createLine(i,points,payLineWidth,payLineColor1,payLineColor2);
				if(strokeWidth > 0)
				{
					createLine(i,points,payLineWidth+strokeWidth,strokeColor,strokeColor);
				}
				
				// Reverse changes points in place, so the second pair of lines runs the same path
				// end to end.
				points.Reverse();
				createLine(i,points,payLineWidth,payLineColor1,payLineColor2);
				if(strokeWidth > 0)
				{
					createLine(i,points,payLineWidth+strokeWidth,strokeColor,strokeColor);
				}
			}
	}

	void createLine(int index, List<Vector3> vectors,float width,Color color1,Color color2)
	{
		List<int> slotLine = _slot.lines[index].positions;
		
		GameObject go = new GameObject();
		go.transform.parent = linesHolder[index].transform;
		go.name = "Line_" + index;
		
		
		var lr = go.AddComponent<LineRenderer>();
		if(linesShader != null)
			lr.material = new Material(linesShader);
		
		lr.SetColors(color1,color2);
		lr.SetWidth(width, width);
		// Two extra vertices hold the lead-in and lead-out points added by getPointsFromSlotLine,
		// so 5 reels give 7 vertices.
		lr.SetVertexCount(slotLine.Count + 2);

		for (int i = 0; i < vectors.Count;i++)
		{
			lr.SetPosition(i, vectors[i]);
		}
	}

	List<Vector3> getPointsFromSlotLine(int index)
	{
		List<int> slotLine = _slot.lines[index].positions;
		List<Vector3> points = new List<Vector3> ();
		Vector3 symbolPosition = Vector3.zero;
		float z = (linesZorder) + -0.0001f *  linesHolder.Count;

		for (int i = 0; i < slotLine.Count; i++)
		{
			GameObject symbol = _slot.reels[i].symbols[slotLine[i]];
			symbolPosition = symbol.transform.position;

			if(i == 0)
			{
				Vector3 previous = new Vector3(_slot.reels[0].transform.position.x - _slot.reels[i].GetComponent<SlotReel>().symbolWidth, symbolPosition.y, z);
				points.Add(previous);
			}

			Vector3 v = new Vector3(_slot.reels[i].transform.position.x, symbolPosition.y,z);
			points.Add(v);
		}

		// Ends one symbolWidth past the last reel at the last symbol's height; positions must not
		// outnumber reels.
		Vector3 last = new Vector3(_slot.reels[slotLine.Count-1].transform.position.x + _slot.reels[slotLine.Count-1].GetComponent<SlotReel>().symbolWidth, symbolPosition.y, z);
		points.Add(last);

		return points;
	}


	#region enable disable lines

	public void displayLines(int nbLines)
	{
		if(!linesEnabled)
		{
			return;
		}
		for(int i = 0;i<linesHolder.Count;i++)
		{
			if(i < nbLines)
			{
				linesHolder[i].SetActive(true);
			}
			else{
				linesHolder[i].SetActive(false);
			}
		}
	}
	public void hideLines()
	{
		if(!linesEnabled)
		{
			return;
		}
		for(int i = 0;i<linesHolder.Count;i++)
		{
			linesHolder[i].SetActive(false);
		}
	}
	#endregion
}
