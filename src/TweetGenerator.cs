using System.Collections.Generic;
using UnityEngine;

public class TweetGenerator  {

    public TweetGenerator()
    {
    }


    /// <summary>
    /// Layout: a filler bucket, then for each encounter its post (with a fork intro when it is a
    /// fork) and a bucket, and finally the quest post.
    /// </summary>
    public List<Tweet> GenerateTweets(Quest questToGenerateFor,List<Character> Party,List<Tweet> FillerTweets)
    {
        List<Tweet> myTweets = new List<Tweet>();//final list that houses the tweets in the optmized order

        List<Tweet> encounterAndFork = new List<Tweet>();

        for(int i = 0; i< questToGenerateFor.getEncounters.Count;i++)
        {
            encounterAndFork.Add(new Tweet("AHH! We've encountered a " + questToGenerateFor.getEncounters[i].getName, questToGenerateFor.getEncounters[i]));//fill the tweets with something before we have time to actually get the encounter tweets
        }

        int forkChance = UnityEngine.Random.Range(0, 100);

        if (forkChance < 50)
        {
            // The int upper bound is exclusive, so this is always 1, which requires at least two
            // encounters.
            int forkLocation = UnityEngine.Random.Range(1, 2);//randomly select a tweet
            List<Fork> forkList = GameManager.Instance.getQuestManager.getForkPool.getForkList;
            Fork fork1 = forkList[UnityEngine.Random.Range(0, forkList.Count)];
            Fork fork2 = forkList[UnityEngine.Random.Range(0, forkList.Count)];

            // Loops forever if the fork pool holds only one fork.
            if (fork2 == fork1)
            {
                while (fork2 == fork1)
                {
                    fork2 = forkList[UnityEngine.Random.Range(0, forkList.Count)];
                }
            }

            encounterAndFork.RemoveAt(forkLocation);//remove the encounter at this spot to make space for the fork
            encounterAndFork.Insert(forkLocation, new Tweet(fork1, fork2));//add the fork there instead

            
            GameManager.Instance.getAdventure.getAdventureData.getRightFork=fork2;
            GameManager.Instance.getAdventure.getAdventureData.getLeftFork=fork1;
        }

        //pad the list, tetheter the fillers to only what should be generated per party size so we are not using 30 tweets for 1 szie pary, cap it at 30.
        if (FillerTweets.Count < 2 * (encounterAndFork.Count + 1))
        {
            while (FillerTweets.Count < 2 * (encounterAndFork.Count + 1))
            {
                FillerTweets.Add(GenerateFillTweet(Party, questToGenerateFor));
            }
        }
        else if (FillerTweets.Count > 30)
        {
            while (FillerTweets.Count > 30)
            {
                FillerTweets.RemoveAt(UnityEngine.Random.Range(0, FillerTweets.Count));
            }
        }



        List<List<Tweet>> encounterBucket = new List<List<Tweet>>();//bucket to store the tweets

        encounterBucket.Add(new List<Tweet>());//first bin has 0 encounters

        for (int i = 0; i < questToGenerateFor.getEncounters.Count; i++)//used to split the number of tweets based on current nuber of encounters
        {
            encounterBucket.Add(new List<Tweet>());
        }

        for (int i = 0; i < encounterBucket.Count; i++)//give each stage, 2 random tweets to start off with
        {
            for (int k = 0; k < 2; k++)
            {
                Tweet curTweet = FillerTweets[UnityEngine.Random.Range(0, FillerTweets.Count)];
                encounterBucket[i].Add(curTweet);
                FillerTweets.Remove(curTweet);
            }
        }



        // Leftovers go to random stages, so stage lengths vary.
        while (FillerTweets.Count > 0)
        {
            Tweet curTweet = FillerTweets[UnityEngine.Random.Range(0, FillerTweets.Count)];
            encounterBucket[UnityEngine.Random.Range(0, encounterBucket.Count)].Add(curTweet);
            FillerTweets.Remove(curTweet);
        }




        myTweets.AddRange(encounterBucket[0]);
        encounterBucket.RemoveAt(0);
        for (int i = 0; i < encounterBucket.Count; i++)
        {
            if (encounterAndFork[i].getFirstFork != null)
            {
                myTweets.Add(new Tweet("We've encountered a fork in the road!", TweetType.forkIntro));
            }
            myTweets.Add(encounterAndFork[i]);
            myTweets.AddRange(encounterBucket[i]);

        }

        myTweets.Add(new Tweet("Final Encounter!", questToGenerateFor));
        return myTweets;
    }

    /// <summary>
    /// All three branches build the same post.
    /// </summary>
    public Tweet AppendEncounterResultTweet(TraitEncounterInteraction myInteraction)
    {
        if (myInteraction.getInteractionValue > 0)
        {
            return new Tweet(myInteraction.getResponseDesc, myInteraction);//here i was using a stringAsResponse -> added extra descriptions to the interactions however there may be times when we want the interaction to have a specific response in there ithink
        }
        else if (myInteraction.getInteractionValue == 0)
        {
            return new Tweet(myInteraction.getResponseDesc, myInteraction);
        }
        else
        {
            return new Tweet(myInteraction.getResponseDesc, myInteraction);
        }
    }

    public Tweet GenerateFillTweet(List<Character> myParty, Quest myQuest)
    {
        // Picks a random member and a random class, alignment or race for its filler line.
        Character myCharacter = myParty[Random.Range(0, myParty.Count)];
        CharacterAttribute curAttribute = null;
        int genType = Random.Range(0, 3);

        if (genType == 0)
            curAttribute = myCharacter.getClass;
        else if (genType == 1)
            curAttribute = myCharacter.getAlignment;
        else if (genType == 2)
            curAttribute = myCharacter.getRace;

        return new Tweet(curAttribute.getRandomFillerString, myCharacter);
    }

}
