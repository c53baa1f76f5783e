/*
 * A contract perk that does not override Activate and sets no cost of its own.
 */
using UnityEngine;

[System.Serializable]
public class PermaFriend : MerchantPerk {
    public PermaFriend(string[] myData) : base(myData) 
    {
        isContract = true;
    }
}
