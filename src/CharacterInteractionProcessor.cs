/*
 * Builds the list of tweets a party produces by comparing each character with every other member.
 * For each character it first tests its likes and then its dislikes against the other members'
 * alignment, class and race identifiers, then checks trait interactions with the members after it
 * in the list. Preference tweets are built by LikeDislikeTweet; trait tweets are built directly
 * from the interaction.
 */
using System.Collections.Generic;

public class CharacterInteractionProcessor {
    public List<Tweet> InteractionTweets(List<Character> myParty) {
        List<Tweet> createTweets = new List<Tweet>();
        for (int i = 0; i < myParty.Count; i++) {
            Character curCharacter = myParty[i];
            //prefrences
            for (int k = 0; k < myParty.Count; k++) {
                // Skips only the character itself, so A's preferences about B and B's preferences
                // about A are tested separately and can each add a tweet.
                if (myParty[k] != curCharacter) {
                    // The three checks compare the preference's type against three different
                    // values, so at most one of them can fire for a given preference and target. A
                    // character with two preferences matching the same target still adds two
                    // tweets.
                    for (int j = 0; j < curCharacter.getLikes.Count; j++) {
                        if (curCharacter.getLikes[j].getPrefrenceType == PrefrenceType.Alignment && myParty[k].getAlignment.getIdentifier == curCharacter.getLikes[j].getPrefTarget) {
                            createTweets.Add(LikeDislikeTweet(curCharacter, myParty[k], curCharacter.getLikes[j]));
                        }
                        if (curCharacter.getLikes[j].getPrefrenceType == PrefrenceType.Occupation && myParty[k].getClass.getIdentifier == curCharacter.getLikes[j].getPrefTarget) {
                            createTweets.Add(LikeDislikeTweet(curCharacter, myParty[k], curCharacter.getLikes[j]));
                        }
                        if (curCharacter.getLikes[j].getPrefrenceType == PrefrenceType.Race && myParty[k].getRace.getIdentifier == curCharacter.getLikes[j].getPrefTarget) {
                            createTweets.Add(LikeDislikeTweet(curCharacter, myParty[k], curCharacter.getLikes[j]));
                        }
                    }
                    for (int j = 0; j < curCharacter.getDislikes.Count; j++) {
                        if (curCharacter.getDislikes[j].getPrefrenceType == PrefrenceType.Alignment && myParty[k].getAlignment.getIdentifier == curCharacter.getDislikes[j].getPrefTarget) {
                            createTweets.Add(LikeDislikeTweet(curCharacter, myParty[k], curCharacter.getDislikes[j]));
                        }
                        if (curCharacter.getDislikes[j].getPrefrenceType == PrefrenceType.Occupation && myParty[k].getClass.getIdentifier == curCharacter.getDislikes[j].getPrefTarget) {
                            createTweets.Add(LikeDislikeTweet(curCharacter, myParty[k], curCharacter.getDislikes[j]));
                        }
                        if (curCharacter.getDislikes[j].getPrefrenceType == PrefrenceType.Race && myParty[k].getRace.getIdentifier == curCharacter.getDislikes[j].getPrefTarget) {
                            createTweets.Add(LikeDislikeTweet(curCharacter, myParty[k], curCharacter.getDislikes[j]));
                        }
                    }
                }
            }
            // Starting j at i tests each unordered pair once, with the earlier character as
            // sender. In a party of three the pairs (0,1), (0,2) and (1,2) are checked, and a pair
            // whose interaction value is zero adds no tweet.
            for (int j = i; j < myParty.Count; j++) {

                if (myParty[j] != curCharacter && curCharacter.getTrait.getInteraction(myParty[j].getTrait).getInteractionValue != 0) {
                    createTweets.Add(new Tweet(curCharacter.getTrait.getInteraction(myParty[j].getTrait), curCharacter, myParty[j]));
                }
            }

        }
        return createTweets;
    }

    private Tweet LikeDislikeTweet(Character sendingCharacter, Character TargetCharacter, Prefrence myPref) {
        // Preference tweets pass an empty string as the text and hand the matched preference
        // itself to the Tweet constructor.
        return new Tweet(string.Empty, sendingCharacter, myPref, TargetCharacter);
    }
}
