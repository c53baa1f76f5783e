/*
 * Builds the trait ID to TraitData table from the trait bonus data file, one row per line. Fields
 * in a row are separated by '^' and located by TraitBonusParams. Each row's trait is looked up by
 * ID in the game manager's trait pool.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class TraitDataHolder
{
    [SerializeField]
    private Dictionary<int, TraitData> myTraitData = new Dictionary<int, TraitData>();
    public TraitDataHolder(GameManager incMan)
    {
        string[] tempfile = FileManager.getTraitBonusDataFile;
        string[] tempDataClump;
        int curTraitId = 0;
        for (int i = 0; i < tempfile.Length; i++)
        {
            tempDataClump = tempfile[i].Split('^');
            // A row that fails anywhere, such as a non-numeric ID, a missing field or an ID
            // already added, is logged and skipped, and the other rows still load.
            try
            {
                curTraitId = int.Parse(tempDataClump[(int)TraitBonusParams.Id]);
                TraitData curData = new TraitData(incMan.getCharacterManager.getTraitPool.getTraitById(curTraitId), tempDataClump);
                myTraitData.Add(curTraitId, curData);
            }
            catch
            {
                Debug.LogError("Unable to parse Trait Bonus data with head of " + tempDataClump[(int)TraitBonusParams.Id]);
            }
        }
    }
    public Dictionary<int, TraitData> getTraitdata
    {
        get
        {
            return myTraitData;
        }
    }
}
