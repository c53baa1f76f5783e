/*
 * Builds two ID-keyed lookups of Trophy assets loaded from Resources, one for determined rewards
 * and one for random rewards, then hands each parsed data row to the matching asset.
 * GetRewardTrophy returns the determined trophy for an ID until that ID is in the save, and from
 * then on returns an unclaimed random trophy. getTrophyById reads either lookup directly.
 * GameManager's save must exist before GetRewardTrophy is called.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TrophyPool
{
	private Dictionary<string, Trophy> determinedRewardTrophies = new Dictionary<string, Trophy>();
	private Dictionary<string, Trophy> randomRewardTrophes = new Dictionary<string, Trophy>();
    /// <summary>
    /// Keeps the random trophies in load order, so GetRewardTrophy always picks the first unclaimed
    /// one in that order.
    /// </summary>
    private List<string> randomTrophyList = new List<string>();
	public TrophyPool (string[] myData)
	{
		var determinedTrophies = from x in Resources.LoadAll ("Trophy/Determined/", typeof(Trophy))
		          select x as Trophy;
		var randomTrophies = from x in Resources.LoadAll ("Trophy/Random/", typeof(Trophy))
		          select x as Trophy;
		foreach (Trophy gt in determinedTrophies) {
		
			// Dictionary.Add throws if two assets share an ID, so IDs must be unique within each
			// folder.
			determinedRewardTrophies.Add (gt.getId, gt);
		}

		foreach (Trophy rt in randomTrophies) {
			randomRewardTrophes.Add (rt.getId, rt);
            randomTrophyList.Add(rt.getId);
		}

		TrophyData data = null;
		Trophy trophy = null;
		for (int i = 0; i < myData.Length; i++) {
			data = new TrophyData (myData [i]);
			// Path and Map rows configure determined trophies and Random rows configure random
			// ones; any other category is only logged.
			if (data.getCatagory == "Path" || data.getCatagory == "Map") {
				if (determinedRewardTrophies.TryGetValue (data.getId, out trophy)) {
					trophy.SetData (data);
				} else {
					Debug.LogError ("No scriptable object of type Trophy with ID of " + data.getId + " found in the Trophy/Determined/ folder");
				}
			} else if (data.getCatagory == "Random") {
				if (randomRewardTrophes.TryGetValue (data.getId, out trophy)) {
					trophy.SetData (data);
				} else {
					Debug.LogError ("No scriptable object of type Trophy with ID of " + data.getId + " found in the Trophy/Random/ folder");
				}
			} else {
				Debug.LogError ("No trophy found with type of " + data.getCatagory);
			}

		}

	
	}







	public Trophy GetRewardTrophy (string trophyId)
	{
		Trophy trophy = null;
		// An ID already in the saved trophy list gets the first random trophy not yet in the saved
		// random list, or null if all of them are claimed.
		if (GameManager.Instance.getSave.getTrophyList.Contains (trophyId)) {
            for(int i = 0;i<randomTrophyList.Count;i++)
            {
                if(!GameManager.Instance.getSave.getRandomTrophyList.Contains(randomTrophyList[i]))
                {
                    trophy = randomRewardTrophes[randomTrophyList[i]];
                    break;
                }
            }
		} else {
			if (determinedRewardTrophies.TryGetValue (trophyId, out trophy)) {
				
			} else {
				Debug.LogError ("tried to get trophy with ID of " + trophyId + " but there was not one found in the parsed dictionary");
			}
		}
		return trophy;
	}

    public Trophy getTrophyById(string trophyID, bool determinedTrophy)
    {
        Trophy trophy = null;
        if(determinedTrophy)
        {
            if (determinedRewardTrophies.TryGetValue(trophyID, out trophy))
            {

            }
            else
            {
                Debug.LogError("Unable to find trophy in the Determined Trophy Dictionary with an ID of " + trophyID);
            }
        }
        else
        {
            if (randomRewardTrophes.TryGetValue(trophyID, out trophy))
            {

            }
            else
            {
                Debug.LogError("Unable to find trophy in the Random Trophy Dictionary with an ID of " + trophyID);
            }
        }
        return trophy;
    }
}
