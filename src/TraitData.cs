/*
 * Per-trait statistics for the Bestiary. It holds the level requirement and descriptions parsed
 * from one data row, how many times the trait was used in a party, and which positive and negative
 * interactions have been met. The constructor splits the trait's interactions into positive and
 * negative totals. UpdateInteractedTraits, called from GameSave with the rest of the party, counts
 * a use and records each newly met interaction in the list that matches its sign.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class TraitData
{
    #region serialized
    [SerializeField]
    private Trait myTrait;
    [SerializeField]
    private int timesUsed;
    [SerializeField]
    private int levelReq;
    [SerializeField]
    private string myShortHand = string.Empty;
    [SerializeField]
    private string myBonusDesc = string.Empty;
    #endregion
    /// <summary>
    /// Met interactions in first-met order, without duplicates. The Bestiary lines these up by
    /// index against the total lists below.
    /// </summary>
    private List<TraitTraitInteraction> positiveTraitsIveInteracted = new List<TraitTraitInteraction>();
    private List<TraitTraitInteraction> totalPostiveTraits = new List<TraitTraitInteraction>();
    private List<TraitTraitInteraction> negativeTraitsIveInteracted = new List<TraitTraitInteraction>();
    private List<TraitTraitInteraction> totalNegativeTraits = new List<TraitTraitInteraction>();
    public TraitData(Trait incTrait,string[] incData)
    {
        myTrait = incTrait;
        // Fields are read by position, using TraitBonusParams values as indices. If parsing fails,
        // TryParse leaves levelReq at 0, so the trait counts as unlocked from level 0 up.
        if(int.TryParse(incData[(int)TraitBonusParams.Level],out levelReq))
        {

        }
        else
        {
            Debug.LogError("Unable to parse data of " + incData[(int)TraitBonusParams.Level] + " to an int");
        }
        myShortHand = incData[(int)TraitBonusParams.ShortHand];
        myBonusDesc = incData[(int)TraitBonusParams.BonusDesc];
        FillTraitInteractionList(myTrait);
        
    }
    /// <summary>
    /// Interactions with a value of exactly zero go into neither list, so the Bestiary never shows
    /// them.
    /// </summary>
    private void FillTraitInteractionList(Trait incTrait)
    {
        for(int i = 0;i < incTrait.getInteractions.Count;i++)
        {
            if(incTrait.getInteractions[i].getInteractionValue > 0)
            {
                totalPostiveTraits.Add(incTrait.getInteractions[i]);
            }
            else if(incTrait.getInteractions[i].getInteractionValue < 0)
            {
                totalNegativeTraits.Add(incTrait.getInteractions[i]);
            }
        }
    }
    /// <summary>
    /// Counts one use per call, whatever the party size. Each partner's interaction is filed by the
    /// sign of its value and added only once; a value of zero records nothing.
    /// </summary>
    public void UpdateInteractedTraits(List<Trait> otherTraits)
    {
        timesUsed++;
        for(int i = 0; i < otherTraits.Count;i++)
        {
            TraitTraitInteraction tempInteraction = myTrait.getInteraction(otherTraits[i]);
            if(tempInteraction.getInteractionValue > 0)
            {
                if(!positiveTraitsIveInteracted.Contains(tempInteraction))
                {
                    positiveTraitsIveInteracted.Add(tempInteraction);
                }
            }
            else if(tempInteraction.getInteractionValue < 0)
            {
                if (!negativeTraitsIveInteracted.Contains(tempInteraction))
                {
                    negativeTraitsIveInteracted.Add(tempInteraction);
                }
            }
        }
    }
    public Trait getTrait
    {
        get
        {
            return myTrait;
        }
    }
    public int getTimesUsed
    {
        get
        {
            return timesUsed;
        }
    }
    public int getLevelReq
    {
        get
        {
            return levelReq;
        }
    }
    public string getShortHandDesc
    {
        get
        {
            return myShortHand;
        }
    }
    public string getBonusDesc
    {
        get
        {
            return myBonusDesc;
        }
    }
    public List<TraitTraitInteraction> getPositivesUnlocked
    {
        get
        {
            return positiveTraitsIveInteracted;
        }
    }
    public List<TraitTraitInteraction> getTotalPositive
    {
        get
        {
            return totalPostiveTraits;
        }
    }
    public List<TraitTraitInteraction> getNegativeUnlocked
    {
        get
        {
            return negativeTraitsIveInteracted;
        }
    }
    public List<TraitTraitInteraction> getTotalNegative
    {
        get
        {
            return totalNegativeTraits;
        }
    }
}
