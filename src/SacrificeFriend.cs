/*
 * A contract perk that removes the current friend, blocks gaining a friend, and sets the reward
 * multiplier to 1.3.
 */
using UnityEngine;

[System.Serializable]
public class SacrificeFriend : MerchantPerk {
    public SacrificeFriend(string[] myData) : base(myData)
    {
        isContract = true;
        myCost = 0;
    }

    public override void Activate(AdventureData myData)
    {
        // The friend is cleared immediately, and getCanHaveFriend then keeps a new one from being
        // allowed for the rest of the run.
        if(GameManager.Instance.getPlayer.getFriend != null)
        {
            GameManager.Instance.getPlayer.getFriend = null;
        }

        myData.getModStats.getCanHaveFriend = false;

        myData.getModStats.getRewardMulti = 1.3f;
    }
}
