/*
 * Shows a two-way choice taken from a Tweet. Each side gets its fork's description and a mask
 * sprite looked up by fork ID, and a left or right swipe passes that side's Fork to the
 * AdventurePanel. FixedUpdate polls the SwipeCard's state and swaps each side's backing between
 * its default and hovered sprite while a swipe is under way.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ForkPanel : UIPanel
{
    private AdventurePanel myMan;
    [SerializeField]
    private TextMeshProUGUI leftDesc;
    [SerializeField]
    private TextMeshProUGUI rightDesc;
    [SerializeField]
    private Image leftMask;
    [SerializeField]
    private Image rightMask;
    [SerializeField]
    private Image leftBacking;
    [SerializeField]
    private Image rightBacking;

    [SerializeField]
    private Sprite leftDefault;
    [SerializeField]
    private Sprite leftHovered;
    [SerializeField]
    private Sprite rightDefault;
    [SerializeField]
    private Sprite rightHovered;

    private Fork leftFork;
    private Fork rightFork;
    [SerializeField]
    private SwipeCard myCard;

    public void Init(Tweet incTweet, AdventurePanel incMan)
    {
        myMan = incMan;
        leftFork = incTweet.getFirstFork;
        rightFork = incTweet.getSecondFork;
        leftDesc.text = leftFork.getDesc;
        rightDesc.text = rightFork.getDesc;
        gameObject.SetActive(true);
        // Both backings go back to default so that a highlight left over from an earlier choice
        // does not carry over.
        leftBacking.sprite = leftDefault;
        rightBacking.sprite = rightDefault;
        // Mask sprites are looked up in the GameManager's pool by the string form of each fork's
        // ID.
        rightMask.sprite = GameManager.Instance.getPool.getForkSpriteByName(rightFork.getID.ToString());
        leftMask.sprite = GameManager.Instance.getPool.getForkSpriteByName(leftFork.getID.ToString());
    }

    public override void SwipeRight()
    {
        myMan.SelectFork(rightFork);
    }

    public override void SwipeLeft()
    {
        myMan.SelectFork(leftFork);
    }

    private void FixedUpdate()
    {
        // Swiping right highlights the right backing and clears the left, swiping left does the
        // reverse, and no swipe clears both. Each sprite is assigned only when it differs from its
        // target.
        if (myCard.getState != SwipeState.none)
        {
            if (myCard.getState == SwipeState.right)
            {
                if (leftBacking.sprite != leftDefault)
                {
                    leftBacking.sprite = leftDefault;
                }
                if (rightBacking.sprite != rightHovered)
                {
                    rightBacking.sprite = rightHovered;
                }
            }
            else if (myCard.getState == SwipeState.left)
            {
                if (leftBacking.sprite != leftHovered)
                {
                    leftBacking.sprite = leftHovered;
                }
                if (rightBacking.sprite != rightDefault)
                {
                    rightBacking.sprite = rightDefault;
                }
            }
        }
        else
        {
            if (rightBacking.sprite != rightDefault)
            {
                rightBacking.sprite = rightDefault;
            }
            if (leftBacking.sprite != leftDefault)
            {
                leftBacking.sprite = leftDefault;
            }
        }
    }
}
