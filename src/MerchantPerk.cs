using System.Globalization;
using UnityEngine;

/// <summary>
/// Base of the merchant's offers, built from one perk data row (see MerchantProcessor for the
/// columns). A contract stays with the path run and is saved with it; any other perk is a ticket
/// for the current adventure only. The cost is in units of 100 gold per adventure tier.
/// </summary>
[System.Serializable]
public class MerchantPerk
{
    [SerializeField]
    private string myName = string.Empty;
    [SerializeField]
    private string myDesc = string.Empty;
    [SerializeField]
    protected float myCost;
    [SerializeField]
    protected bool isContract;

    public MerchantPerk(string[] myData)
    {
        myName = myData[1];
        myDesc = myData[2];
        myCost = float.Parse(myData[3], CultureInfo.InvariantCulture);
        isContract = bool.Parse(myData[4]);
    }

    public string getName
    {
        get { return myName; }
    }

    public string getDesc
    {
        get { return myDesc; }
    }

    public float getCost
    {
        get { return myCost; }
    }

    public bool getIsContract
    {
        get { return isContract; }
    }

    /// <summary>
    /// Applies the perk's modifiers to the adventure; the base perk changes nothing.
    /// </summary>
    public virtual void Activate(AdventureData myData)
    {
    }
}
