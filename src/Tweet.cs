/*
 * Defines the tweet types and the Tweet message carrying one line of quest text plus what it
 * refers to: sender and target characters, a preference or trait interaction, an encounter, a
 * quest, a quest result or a pair of forks. Each constructor fills only the fields for its kind,
 * and the has and is properties tell kinds apart by which fields are non-null. The morale shift is
 * set from an interaction's value at construction and can be overwritten through moraleValue.
 */
using UnityEngine;

public enum TweetType
{
    neutral,
    /// <summary>
    /// none shares neutral's value, so the two compare equal and a tweet made with either has the
    /// same type.
    /// </summary>
    none = neutral,
    forkIntro,
    forkLeft,
    forkRight,
    encounter,
    positiveTrait,
    negativeTrait,
    positivePref,
    negativePref,
    positiveEncounter,
    negativeEncounter,
    endWin,
    EndLoss

    
}
public class Tweet
{
    private Encounter myEncounter;
    private Quest myQuest;//these two wouldnt normally be tweeted. they are used to pass on this information to be processed on the user end

    private Character mySender;
    private Character mySendersTarget;
    private Prefrence mySenderPref;

    private QuestResult myResult;
    private TraitTraitInteraction InteractionTweet;
    private TraitEncounterInteraction myTraitEncInteraction;

    private Fork forkOne;
    private Fork forkTwo;



    private int tweetMoraleShift;
    private TweetType myType = TweetType.neutral;

    private string myDesc = string.Empty;


    public Tweet(string myDecription, TweetType newType = TweetType.neutral)
    {
        // Only this constructor sets a type; tweets from every other constructor report neutral.
        if(newType != TweetType.neutral)
        {
             myType = newType;
        }
        myDesc = myDecription;
    }
    /// <summary>
    /// The passed description is ignored: the text is the interaction's response for its last
    /// chosen description, and the morale shift copies its value, already ten times the parsed
    /// number.
    /// </summary>
    public Tweet(string myDescription,TraitEncounterInteraction newTraitEncInteraction)
    {
        myDesc = newTraitEncInteraction.getResponseDesc;
        myTraitEncInteraction = newTraitEncInteraction;
        tweetMoraleShift = myTraitEncInteraction.getInteractionValue;
    }

    public Tweet(string myDecription, Character sender)
    {
        mySender = sender;
        myDesc = myDecription;
    }

    /// <summary>
    /// The passed description is ignored in favour of a line built from the encounter's name.
    /// </summary>
    public Tweet(string myDecription, Encounter encounter)
    {
        myEncounter = encounter;
        myDesc = "Ahh!, we've encountered a " + encounter.getName;

    }

    public Tweet(string myDescription, Quest newQuest)
    {
        myDesc = myDescription;
        myQuest = newQuest;
    }

    public Tweet(string myDecription, Character sender, Prefrence senderPref, Character target)
    {
        
        mySender = sender;
        mySendersTarget = target;
        mySenderPref = senderPref;
        // Example: a like or dislike value of 2 shifts morale by 20.
        tweetMoraleShift = senderPref.likeDislikeValue * 10;

        myDesc = createInteractionDescription(sender,senderPref,target);


    }
    public Tweet(TraitTraitInteraction interaction, Character CharacterOne, Character CharacterTwo)
    {
        mySender = CharacterOne;
        mySendersTarget = CharacterTwo;
        InteractionTweet = interaction;
        // Trait-to-trait interactions are scaled by five, so a value of 3 shifts morale by 15.
        tweetMoraleShift = InteractionTweet.getInteractionValue*5;
        myDesc = interaction.getInteractionDescription;

    }

    /// <summary>
    /// Only failure and betrayal get text here; every other result leaves the description empty.
    /// </summary>
    public Tweet(QuestResult result, Character targetCharacter)
    {
        myResult = result;
        mySender = targetCharacter;
        if (myResult == QuestResult.failure)
        {
            myDesc = targetCharacter.getName + " really screwed up, Quest Failure";
        }
        else if (myResult == QuestResult.betrayal)
        {
            myDesc = targetCharacter.getName + " betrayed you!";
        }
    }

    /// <summary>
    /// A fork tweet has no description and a neutral type; readers spot it by its non-null first
    /// fork.
    /// </summary>
    public Tweet(Fork fork1, Fork fork2)
    {
        forkOne = fork1;
        forkTwo= fork2;
    }

    public QuestResult getResult
    {
        get
        {
            return myResult;
        }
    }
    public Encounter getEncounter
    {
        get
        {
            return myEncounter;
        }
    }

    public Quest getQuest
    {
        get
        {
            return myQuest;
        }
    }

    public bool hasEncounter
    {
        get
        {
            return (myEncounter != null);
        }
    }

    public bool hasQuest
    {
        get
        {
            return (myQuest != null);
        }
    }
    
    public int moraleValue
    {
        get
        {
            return tweetMoraleShift;
        }
        set
        {
            tweetMoraleShift = value;
        }
    }

    public bool isInteractionTweet
    {
        get
        {
            // Both preference tweets and trait-to-trait tweets count as interactions; encounter
            // responses are reported by the next property instead.
            if (InteractionTweet != null || mySenderPref != null)
            {
                return true;
            }
            return false;
        }
    }

    public bool isTraitEncounterInteractionTweet
    {
        get
        {
            if(myTraitEncInteraction != null)
            {
                return true;
            }

            return false;
        }
    }

    public Character getSender
    {
        get
        {
            return mySender;
        }
    }

    public Character getTargetCharacter
    {
        get
        {
            return mySendersTarget;
        }
    }

    public string getDescription
    {
        get
        {
            return myDesc;
        }
    }

    public Prefrence getPref
    {
        get
        {
            return mySenderPref;
        }
    }

    public TraitTraitInteraction getInteraction
    {
        get
        {
            return InteractionTweet;
        }
    }

    public TraitEncounterInteraction getTraitEncInteraction
    {
        get
        {
            return myTraitEncInteraction;
        }
    }

    public Fork getFirstFork
    {
        get
        {
            return forkOne;
        }
    }
    
    public Fork getSecondFork
    {
        get
        {
            return forkTwo;
        }
    }

    public TweetType getType
    {
        get
        {
            return myType;
        }
    }

    /// <summary>
    /// Takes a random like or dislike line from the target's race, occupation or alignment to match
    /// the preference type; an unassigned type gets a fixed error line, and any other value adds
    /// nothing, leaving the text empty.
    /// </summary>
    private string createInteractionDescription(Character sender, Prefrence pref, Character target)
    {
        string myString = string.Empty;
        if (pref.likesTarget)
        {
            switch (pref.getPrefrenceType)
            {
                case PrefrenceType.Race:
                    myString += target.getRace.getRandomLikeString;
                    break;
                case PrefrenceType.Occupation:
                    myString += target.getClass.getRandomLikeString;
                    break;
                case PrefrenceType.Alignment:
                    myString += target.getAlignment.getRandomLikeString;
                    break;
                case PrefrenceType.Unassigned:
                    myString += "Something got all screwed up, Please file a bug report :C";
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (pref.getPrefrenceType)
            {
                case PrefrenceType.Race:
                    myString += target.getRace.getRandomDislikeString;
                    break;
                case PrefrenceType.Occupation:
                    myString += target.getClass.getRandomDislikeString;
                    break;
                case PrefrenceType.Alignment:
                    myString += target.getAlignment.getRandomDislikeString;
                    break;
                case PrefrenceType.Unassigned:
                    myString += "Something got all screwed up, Please file a bug report :C";
                    break;
                default:
                    break;
            }
        }

        return myString;
    }
}
