/*
 * Holds one run's gameplay modifiers, which merchant perks write from their Activate methods and
 * the rest of the game reads back. Each field starts at a neutral value: false or true for the
 * flags, 0 for the additive int modifiers, and 1 for the multipliers. Reset restores those same
 * values. Perks either assign a value, which overwrites earlier changes, or add to it with +=,
 * which stacks with them. So the order in which perks activate decides the result whenever two
 * perks touch the same field.
 */
using UnityEngine;

public class ModifiableStats
{
    private bool charactersAlwaysMatch = false;
    /// <summary>
    /// This is the only flag that starts true. SacrificeFriend turns it off to forbid having a
    /// friend.
    /// </summary>
    private bool canHaveFriend = true;
    private bool bonusSpin = false;
    private bool questInsurance = false;

    /// <summary>
    /// These additive modifiers default to 0 because 0 means no change. OneLess, for example, sets
    /// three of them to -1.
    /// </summary>
    private int partySlotModifier;
    private int characterSwipeModifier;
    private int questSwipeModifier;
    private int startingMoraleModifier;
    /// <summary>
    /// This stays at 0 unless a perk sets a threshold; BuddyCop sets it to 2.
    /// </summary>
    private int partySizeForBonusReward;

    /// <summary>
    /// Multipliers start at 1 so that an untouched run scales values by exactly 1.
    /// </summary>
    private float partySizeRewardMulti = 1;
    private float bonusGoldMulti = 1;
    private float interactionMod = 1;
    private float negativeOnlyInteractionMod = 1;
    private float rewardMulti = 1;

    /// <summary>
    /// This multiplier is an int, unlike the others, and starts at 1. WhoReadsStory sets it to 0.
    /// </summary>
    private int storyQuestMulti = 1;

    public bool getCanHaveFriend
    {
        get { return canHaveFriend; }
        set { canHaveFriend = value; }
    }

    public bool getCharactersAlwaysMatch
    {
        get { return charactersAlwaysMatch; }
        set { charactersAlwaysMatch = value; }
    }

    public bool getBonusSpin
    {
        get { return bonusSpin; }
        set { bonusSpin = value; }
    }

    public bool getQuestInsurance
    {
        get { return questInsurance; }
        set { questInsurance = value; }
    }

    public int getPartySlotMod
    {
        get { return partySlotModifier; }
        set { partySlotModifier = value; }
    }

    public int getCharacterSwipeMod
    {
        get { return characterSwipeModifier; }
        set { characterSwipeModifier = value; }
    }

    public int getQuestSwipeMod
    {
        get { return questSwipeModifier; }
        set { questSwipeModifier = value; }
    }

    public int getStartingMoraleMod
    {
        get { return startingMoraleModifier; }
        set { startingMoraleModifier = value; }
    }

    public int getPartySizeForBonus
    {
        get { return partySizeForBonusReward; }
        set { partySizeForBonusReward = value; }
    }

    public float getPartySizeRewardMulti
    {
        get { return partySizeRewardMulti; }
        set { partySizeRewardMulti = value; }
    }

    public float getBonusGoldMulti
    {
        get { return bonusGoldMulti; }
        set { bonusGoldMulti = value; }
    }

    public float getInteractionMod
    {
        get { return interactionMod; }
        set { interactionMod = value; }
    }

    /// <summary>
    /// This is the backing property for negativeOnlyInteractionMod, which StartedFromTop sets to 2.
    /// </summary>
    public float getNegativeOnlyInteractionMode
    {
        get { return negativeOnlyInteractionMod; }
        set { negativeOnlyInteractionMod = value; }
    }

    public float getRewardMulti
    {
        get { return rewardMulti; }
        set { rewardMulti = value; }
    }

    public int getStoryQuestMulti
    {
        get { return storyQuestMulti; }
        set { storyQuestMulti = value; }
    }

    /// <summary>
    /// Reset must list every field with the same value as its initializer. A field left out here
    /// would carry one run's perk effects into the next run.
    /// </summary>
    public void Reset()
    {
        canHaveFriend = true;
        charactersAlwaysMatch = false;
        bonusSpin = false;
        questInsurance = false;

        partySlotModifier = 0;
        characterSwipeModifier = 0;
        questSwipeModifier = 0;
        startingMoraleModifier = 0;
        partySizeForBonusReward = 0;

        bonusGoldMulti = 1;
        interactionMod = 1;
        rewardMulti = 1;
        negativeOnlyInteractionMod = 1;

        storyQuestMulti = 1;
        partySizeRewardMulti = 1;
    }
}
