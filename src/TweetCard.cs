/*
 * Renders one Tweet onto a card. DisplayTweet copies the sender, target, description and morale
 * value into the text fields, colours them by sign, and then picks a backing sprite from the
 * serialized set. The sprite follows the tweet's own type, and the caller's TweetType is used only
 * when the tweet reports none. The three fork types also swap the portrait for a fork icon. Each
 * call overwrites all five text fields, so a reused card keeps no old text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TweetCard : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI tweetDescription;

    [SerializeField]
    private TextMeshProUGUI tweetSender;

    [SerializeField]
    private TextMeshProUGUI tweetType;

    [SerializeField]
    private TextMeshProUGUI tweetTarget;

    [SerializeField]
    private TextMeshProUGUI tweetValue;

    /* backing sprites */
    [SerializeField]
    private Image tweetBacking;

    [SerializeField]
    private Sprite NeutralTweet;

    [SerializeField]
    private Sprite NegativePrefTweet;

    [SerializeField]
    private Sprite PositivePrefTweet;

    [SerializeField]
    private Sprite PositiveTraitTweet;

    [SerializeField]
    private Sprite NegativeTraitTweet;

    [SerializeField]
    private Sprite NegativeEncounterTweet;

    [SerializeField]
    private Sprite PositiveEncounterTweet;

    [SerializeField]
    private Sprite EncounterTweet;

    [SerializeField]
    private Sprite leftForkIcon;

    [SerializeField]
    private Sprite rightForkIcon;

    [SerializeField]
    private Sprite forkIcon;

    [SerializeField]
    private CharacterPortrait myPortrait;

    /// <summary>
    /// The personality string.
    /// </summary>
    private string personalityString = "Personality";

    /// <summary>
    /// Replaces the tweet's description whenever forkIntro is requested, either by the caller or by
    /// the tweet's own type.
    /// </summary>
    private string encoutnerFork = "We've encountered a fork in the road!";

    /// <summary>
    /// Displaies the tweet.
    /// </summary>
    /// <param name="tweetToDisplay">Tweet to display.</param>
    public void DisplayTweet(Tweet tweetToDisplay, TweetType thisTweet)
    {
        if (tweetToDisplay.getSender != null)
        {
            this.myPortrait.Init(tweetToDisplay.getSender, tweetToDisplay.getSender.getTempImageIndex);
        }
        else
        {
            // With no sender the portrait is hidden. In this method, only the fork cases below
            // switch it back on, and they show an icon instead of a face.
            this.myPortrait.gameObject.SetActive(false);
        }

        this.tweetDescription.text = tweetToDisplay.getDescription;

        if (tweetToDisplay.getSender != null)
        {
            this.tweetSender.text = tweetToDisplay.getSender.getName;
        }
        else
        {
            this.tweetSender.text = string.Empty;
        }

        if (tweetToDisplay.getTargetCharacter != null)
        {
            this.tweetTarget.text = tweetToDisplay.getTargetCharacter.getName;
        }
        else
        {
            this.tweetTarget.text = string.Empty;
        }

        if (tweetToDisplay.getPref!=null)
        {
            this.tweetType.text = tweetToDisplay.getPref.getPrefTarget;

            // Zero counts as negative here, so a preference with a likeDislikeValue of 0 is shown
            // in red.
            if(tweetToDisplay.getPref.likeDislikeValue > 0)
            {
                this.tweetType.color = Color.green;
            }
            else
            {
                this.tweetType.color = Color.red;
            }
        }
        else
        {
            this.tweetType.text = string.Empty;
        }

        // Checked after the preference, so a tweet that carries both shows "Personality" coloured
        // by morale, not the preference target. A morale of 0 again gives red.
        if(tweetToDisplay.getInteraction != null)
        {
            this.tweetType.text = personalityString;

            if (tweetToDisplay.moraleValue > 0)
            {
                this.tweetType.color = Color.green;
            }
            else
            {
                this.tweetType.color = Color.red;
            }
        }

        // A morale of zero leaves the value blank. For example, -3 shows "-3" in the
        // bad-interaction colour and 5 shows "5" in the good one.
        if (tweetToDisplay.moraleValue!=0)
        {
            this.tweetValue.text = tweetToDisplay.moraleValue.ToString();

            if (tweetToDisplay.moraleValue > 0)
            {
                this.tweetValue.color = ColorLibrary.GetColorLibrary.GoodInteractionColor;
            }
            else
            {
                this.tweetValue.color = ColorLibrary.GetColorLibrary.BadInteractionColor;
            }
        }
        else
        {
            this.tweetValue.text = string.Empty;
        }


        // Get Correct sprite
        if (thisTweet == TweetType.forkIntro)
        {
            // Runs before the tweet's own type is applied, so a forkIntro request from the caller
            // changes the text even when the tweet's type then selects a different sprite.
            this.tweetDescription.text = this.encoutnerFork;
        }

        // The tweet's own type wins. For example, a tweet typed positiveTrait that is passed with
        // forkLeft gets the positive-trait backing and no fork icon. Only a tweet typed none falls
        // back to the caller's value.
        if(tweetToDisplay.getType != TweetType.none)
        {
            thisTweet = tweetToDisplay.getType;
        }

        switch (thisTweet)
        {
            case TweetType.negativePref:
                this.tweetBacking.sprite = this.NegativePrefTweet;
                break;
            case TweetType.positivePref:
                this.tweetBacking.sprite = this.PositivePrefTweet;
                break;
            case TweetType.negativeTrait:
                this.tweetBacking.sprite = this.NegativeTraitTweet;
                break;
            case TweetType.positiveTrait:
                this.tweetBacking.sprite = this.PositiveTraitTweet;
                break;
            case TweetType.negativeEncounter:
                this.tweetBacking.sprite = this.NegativeEncounterTweet;
                break;
            case TweetType.positiveEncounter:
                this.tweetBacking.sprite = this.PositiveEncounterTweet;
                break;
            case TweetType.encounter:
                this.tweetBacking.sprite = this.EncounterTweet;
                break;
            case TweetType.forkIntro:
                this.tweetBacking.sprite = this.NeutralTweet;
                this.tweetDescription.text = this.encoutnerFork;
                this.myPortrait.DisplayForkIcon(this.forkIcon);
                this.myPortrait.gameObject.SetActive(true);
                break;
            case TweetType.forkLeft:
                this.tweetBacking.sprite = this.NeutralTweet;
                this.myPortrait.DisplayForkIcon(this.leftForkIcon);
                this.myPortrait.gameObject.SetActive(true);
                break;
            case TweetType.forkRight:
                this.tweetBacking.sprite = this.NeutralTweet;
                this.myPortrait.DisplayForkIcon(this.rightForkIcon);
                this.myPortrait.gameObject.SetActive(true);
                break;
            // Covers none and any type not listed, giving the neutral backing.
            default:
                this.tweetBacking.sprite = this.NeutralTweet;
                break;
        }
    }
}
