using UnityEngine;
using System.Collections.Generic;

public class SlotCompute : MonoBehaviour
{	
	public SpinResult slotWinSpin;
	
	public List<LineResult> lineResultData = new List<LineResult>();
	
	Slot slot;
	
	private int CheckLine(int lineIndex)
	{
		int matchingSymbols = 0;
		int maxPayout = 0;
		int payTableSetIndex = 0;
		
		if (slot.symbolSets.Count == 0)
		{
			slot.ReturnError("ERROR: To award pays, you must have at least one symbol set (create in Symbol Sets Setup).");
			return 0;
		}
		
		// Setup result data for the line
		LineResult lrd = new LineResult(lineIndex);

		// Get the payline data for the line we are checking
		List<int> linePositions = slot.lines[lineIndex].positions;

		// For each symbol set...
		for (int s = 0; s < slot.symbolSets.Count; s++)
		{
			SetsWrapper symbolSet = slot.symbolSets[s];
			if (symbolSet.typeofSet != SymbolSetType.normal) continue; // Skip non-normal symbol sets.

			int icon = 0;
			List<GameObject> foundSymbols = new List<GameObject>(); // For storing symbols we match
		
			for (int r = 0; r < linePositions.Count; r++)
			{
				int symbolIndex = slot.reels[r].symbols[linePositions[r]].GetComponent<SlotSymbol>().symbolIndex;
				bool hit = false;

				foreach (int i in symbolSet.symbols) // Check to see if the symbol on the reel equal this symbol in our symbol set
				{
					if ((i == symbolIndex) || (slot.symbolInfo[symbolIndex].isWild && symbolSet.allowWilds)) // Symbol is equal or a wild symbol
					{
						hit = true;
						icon++;
						foundSymbols.Add(slot.reels[r].symbols[linePositions[r]]);
						break;
					}
				}
				if (!hit) break; // Stop looking down the line of symbols
			}

			// We have checked all of the reels for this symbol set.  Compare them to the best found so far.
			if (icon > 0)
			{
				int pays = slot.setPays[s].pays[icon-1] * slot.refs.credits.betPerLine;
				if (pays > maxPayout)
				{
					matchingSymbols = icon;
					maxPayout = pays;
					payTableSetIndex = s;
					lrd.winningSymbols = foundSymbols;
				}
			}
		}

		if (maxPayout > 0)
		{
			lrd.lineNumber = lineIndex;
			lrd.matches = matchingSymbols;
			lrd.payout = maxPayout;
			lrd.setIndex = payTableSetIndex;
			lrd.setType = slot.symbolSets[lrd.setIndex].typeofSet;
			lrd.setName = slot.symbolSetNames[lrd.setIndex];
			lrd.message = lrd.matches + " " + lrd.setName + " ON LINE " + (lrd.lineNumber + 1) + " PAYS " + lrd.payout;
			lrd.message = lrd.message.ToUpper();

			lineResultData.Add(lrd); // Award found wins
			
			// Update Slot's data
			slotWinSpin.totalWon += lineResultData[lineResultData.Count-1].payout;
			
			// Tell slot about our win
			slot.OnWinningLine(lrd);
			
			// Adjust variable for WIN data
			slotWinSpin.winAmount += lineResultData[lineResultData.Count-1].payout;
		}
		
		return maxPayout;
	}
	
	public SpinResult calculateAllLinesWins()
	{
		lineResultData.Clear();
		slotWinSpin.totalWon = 0;
		slotWinSpin.winAmount = 0;
		
		if (slot.lines.Count == 0 || slot.refs.credits.linesPlayed > slot.lines.Count)
		{
			slot.ReturnError("ERROR: You must define at least 1 payline in Payline Setup");
			return slotWinSpin;
		}

		// Evaluate the lines played
		for (int l = 0; l < GetComponent<SlotCredits>().linesPlayed; l++)
		{
			CheckLine(l);
		}		
		
		// Check scatter pays
		CheckScatters();
		
		return slotWinSpin;
	}
	
	void Start()
	{
		slot = GetComponent<Slot>();
	}

	private void CheckScatters()
	{
		if (slot.symbolSets.Count == 0)
		{
			slot.ReturnError("ERROR: To award pays, you must have at least one symbol set (create in Symbol Sets Setup).");
			return;
		}
		
		for (int s = 0; s < slot.symbolSets.Count; s++)
		{
			SetsWrapper symbolSet = slot.symbolSets[s];
			if (symbolSet.typeofSet != SymbolSetType.scatter) continue; // Skip non-scatter symbol sets.
		
			int count = 0;
			LineResult lrd = new LineResult(-1);

			for (int r = 0; r < slot.numberOfReels; r++)
			{
				for (int y = slot.reelIndent; y < slot.reelHeight - slot.reelIndent; y++)
				{
					int symbolIndex = slot.reels[r].symbols[y].GetComponent<SlotSymbol>().symbolIndex;

					foreach (int i in symbolSet.symbols) // Check to see if the symbol on the reel equal this symbol in our symbol set
					{
						if (i == symbolIndex)
						{
							count++;
							lrd.winningSymbols.Add(slot.reels[r].symbols[y]);
							break;
						}
					}
				}
			}

			// We have checked all of the reels for this symbol set.  Compare them to the best found so far.
			if (count > 0)
			{
				if (slot.setPays[s].pays.Count < count)
				{
					slot.ReturnError("ERROR: You must clamp scatter symbols.  See notification area for more info.");
					return;
				}
				int pays = slot.setPays[s].pays[count-1] * GetComponent<SlotCredits>().betPerLine;
				if (pays > 0)
				{
					lrd.lineNumber = -1;
					lrd.matches = count;
					lrd.payout = pays;
					lrd.setType = symbolSet.typeofSet;
					lrd.setIndex = s;
					lrd.setName = slot.symbolSetNames[lrd.setIndex];
					lrd.message = lrd.matches + " " + lrd.setName + " SCATTER PAYS " + lrd.payout;
					lrd.message = lrd.message.ToUpper();

					lineResultData.Add(lrd); // Award scatters

					// Update Slot's data
					slotWinSpin.totalWon += lineResultData[lineResultData.Count-1].payout;
					
					// Tell slot about our win
					slot.OnWinningLine(lrd);
					
					// Adjust variable for WIN data
					slotWinSpin.winAmount += lineResultData[lineResultData.Count-1].payout;
				}
			}
		}
	}
}
