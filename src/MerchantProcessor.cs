// Perk data rows (FileManager.getPerkFile, tab-separated, no header row), one row a perk:
// 0 kind (the perk class: BuddyCop, DoubleDown, LoveMeOrElse, OneLess, PermaFriend, QuestInsurance,
//   RewardsCardMember, SacrificeFriend, SpinAgain, StartedFromBottom, StartedFromTop, WhoReadsStory)
// 1 name
// 2 description
// 3 cost (units of 100 gold per adventure tier, e.g. 0.5; the class may set its own)
// 4 isContract (true or false; the contract classes set true themselves)
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Decides when the merchant shows up, builds the offers from the perk data and applies the
/// player's pick: a contract goes to the path run, a ticket to the current adventure.
/// </summary>
public class MerchantProcessor
{
    private const int goldPerCostUnit = 100;

    private Adventure myAdventure;

    public MerchantProcessor(Adventure incAdventure)
    {
        myAdventure = incAdventure;
    }

    /// <summary>
    /// Rolls 0-99 against the path's merchant chance, which resets to 0 on a visit and grows by 15
    /// with every adventure without one.
    /// </summary>
    public bool rollForMerchant()
    {
        PathManager curPath = myAdventure.getGameManager.getCurPath;
        bool gotMerchant = Random.Range(0, 100) < curPath.getMerchantChance;
        curPath.UpdateMerchantChance(gotMerchant);
        return gotMerchant;
    }

    /// <summary>
    /// Every perk of the perk data, fresh, in random order; the merchant panel shows the first ones.
    /// </summary>
    public List<MerchantPerk> getPerkSelection()
    {
        List<MerchantPerk> perks = new List<MerchantPerk>();
        string[] perkFile = FileManager.getPerkFile;
        for (int i = 0; i < perkFile.Length; i++)
        {
            MerchantPerk perk = BuildPerk(perkFile[i].Split('\t'));
            if (perk != null)
            {
                perks.Add(perk);
            }
        }
        for (int i = perks.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            MerchantPerk temp = perks[i];
            perks[i] = perks[j];
            perks[j] = temp;
        }
        return perks;
    }

    /// <summary>
    /// Null means the player left without buying. Otherwise the perk is paid for at the adventure's
    /// tier and stored where Adventure activates it before each quest deck.
    /// </summary>
    public void SelectPerk(MerchantPerk incPerk)
    {
        if (incPerk == null)
        {
            return;
        }
        myAdventure.getGameManager.getPlayer.getSetGold -= Mathf.FloorToInt(incPerk.getCost * myAdventure.getAdventureTier * goldPerCostUnit);
        if (incPerk.getIsContract)
        {
            myAdventure.getGameManager.getCurPath.getContract = incPerk;
        }
        else
        {
            myAdventure.getAdventureData.getCurPerk = incPerk;
        }
    }

    private MerchantPerk BuildPerk(string[] row)
    {
        switch (row[0])
        {
            case "BuddyCop": return new BuddyCop(row);
            case "DoubleDown": return new DoubleDown(row);
            case "LoveMeOrElse": return new LoveMeOrElse(row);
            case "OneLess": return new OneLess(row);
            case "PermaFriend": return new PermaFriend(row);
            case "QuestInsurance": return new QuestInsurance(row);
            case "RewardsCardMember": return new RewardsCardMember(row);
            case "SacrificeFriend": return new SacrificeFriend(row);
            case "SpinAgain": return new SpinAgain(row);
            case "StartedFromBottom": return new StartedFromBottom(row);
            case "StartedFromTop": return new StartedFromTop(row);
            case "WhoReadsStory": return new WhoReadsStory(row);
            default:
                Debug.LogError("Unknown perk kind " + row[0]);
                return null;
        }
    }
}
