/*
 * Holds the sprite pools the game draws from: one male and one female selfie pool per race, one
 * quest pool per location header, plus fork, encounter and per-path pools. Pools are found by a
 * linear scan comparing their identifier with a race identifier or location header, so the first
 * match wins. Random index getters hand out an image index that callers store, and the ById
 * getters later turn that index back into a sprite from the same pool. The path pool is built
 * separately through CreatePathImagePool, and most failed lookups log an error and return null or
 * 0.
 */
using System.Collections.Generic;
using UnityEngine;
using DragonTavern.SaveData;
using System.Linq;

//This class is essentially a pool of images to be drawn from the different image bundles
public class ImagePoolHolder
{
    /// <summary>
    /// The male and female lists line up with the races list passed to the constructor, with one
    /// pool per race in each.
    /// </summary>
    private List<ImagePool> myMaleImages = new List<ImagePool>();
    private List<ImagePool> myFemaleImages = new List<ImagePool>();
    private List<ImagePool> myQuestImages = new List<ImagePool>();
    private ImagePool myPathImagePool;
    private ImagePool myForkImagePool;
    private ImagePool myEncounterImagePool;

    private const string RACE_MALE_DIR   = "Selfies/Male/";
    private const string RACE_FEMALE_DIR = "Selfies/Female/";
    private const string QUEST_SUB_DIR   = "Quests/";
    private const string PATH_SUB_DIR    = "PathImages/";
    private const string FORK_SUB_DIR    = "ForkImages";
    private const string ENCOUNTER_IMAGE_POOL = "EncounterImages";

    //takes in the need race list from the dataholder and makes an image pool list for male and female images for each race
    public ImagePoolHolder(List<CharacterRace> races, List<QuestLocation> locations )
    {
        for (int i = 0; i < races.Count; i++)
        {
            myMaleImages.Add(new ImagePool(races[i].getIdentifier, RACE_MALE_DIR));
            myFemaleImages.Add(new ImagePool(races[i].getIdentifier, RACE_FEMALE_DIR));
        }
        for (int i = 0; i < locations.Count; i++)
        {
            myQuestImages.Add(new ImagePool(locations[i].getHeader, QUEST_SUB_DIR));
        }
        

        // Fork and encounter images are looked up by sprite name rather than by index.
        myForkImagePool = new ImagePool(string.Empty,FORK_SUB_DIR);
        myEncounterImagePool = new ImagePool(string.Empty, ENCOUNTER_IMAGE_POOL);

    }

    //methods
    //make a new path image folder and load it in for this point of the game
    public void CreatePathImagePool(string pathID)
    {
        try
        {
            // Replaces any earlier path pool; until this first runs, getPathImageById returns
            // null.
            myPathImagePool = new ImagePool(pathID, PATH_SUB_DIR);
        }
        catch
        {
            Debug.LogError("something went wrong while trying to get path images for path " + pathID);
        }
    }

    //gets the random selife image
    public int getSelfieID(string requestingRace, Gender requestingGender)
    {
        // Any gender other than male is served from the female pools.
        if (requestingGender == Gender.male)
        {
            for (int i = 0; i < myMaleImages.Count; i++)
            {
                if(myMaleImages[i].getIdentifier == requestingRace)
                {
                    // Random index in [0, count) of that pool; callers keep it so getSelfieById
                    // can return the same sprite later, e.g. 2 picks the third selfie.
                    return myMaleImages[i].getRandomImage;
                }
            }
        }
        else
        {
            for (int i = 0; i < myFemaleImages.Count; i++)
            {
                if (myFemaleImages[i].getIdentifier == requestingRace)
                {
                    return myFemaleImages[i].getRandomImage;
                }
            }
        }
        Debug.LogError("unable to find race image pool with name of " + requestingRace + " make sure the selfie folders are named correctly");
        return 0;
    }

    public Sprite getSelfieById(CharacterRace requestingRace, int myId , Gender requestingGender)
    {
        if (requestingGender == Gender.male)
        {
            for (int i = 0; i < myMaleImages.Count; i++)
            {
                if (myMaleImages[i].getIdentifier == requestingRace.getIdentifier)
                {
                    // The caller must pass the same race and gender that produced the index, or it
                    // addresses a different pool; an out-of-range id comes back null from
                    // ImagePool.
                    return myMaleImages[i].getImageById(myId);
                }
            }
        }
        else
        {
            for (int i = 0; i < myFemaleImages.Count; i++)
            {
                if (myFemaleImages[i].getIdentifier == requestingRace.getIdentifier)
                {
                    return myFemaleImages[i].getImageById(myId);
                }
            }
        }
        Debug.LogError("unable to find race image pool with name of " + requestingRace + " make sure the selfie folders are named correctly");
        return null;
    }


    public Sprite getEncounterImageByID(int requestingEncounterID)
    {
        try
        {
            // The numeric id is matched as a sprite name, so id 12 looks for a sprite named "12".
            return myEncounterImagePool.getImageByStringID(requestingEncounterID.ToString());
        }
        catch
        {
            Debug.LogError("Unable to find encounter image with ID of " + requestingEncounterID);
            return null;
        }
    }
    
    public Sprite getQuestImageById(QuestLocation requestingLocation, int incID)
    {
        for (int i = 0; i < myQuestImages.Count; i++)
        {
            // Quest pools are keyed by location header, the same value used when the pools were
            // built.
            if (myQuestImages[i].getIdentifier == requestingLocation.getHeader)
            {
                return myQuestImages[i].getImageById(incID);
            }
        }
        Debug.LogError("Unable to find a quest with a header of type " + requestingLocation.getHeader +  " make sure quest sprite folders are named correctly");
        return null;
    }

    public int getQuestID(string requestingQuest)
    {
        for (int i = 0; i < myQuestImages.Count; i++)
        {
            if (myQuestImages[i].getIdentifier == requestingQuest)
            {
                // Random index for this location's pool, later passed to getQuestImageById.
                return myQuestImages[i].getRandomImage;
            }
        }
        Debug.LogError("unable to find race image pool with name of " + requestingQuest + " make sure the selfie folders are named correctly");
        return 0;
    }

    public Sprite getPathImageById(int incID)
    {
        // This is null until CreatePathImagePool has run, and in that case null is returned
        // without any log.
        if(myPathImagePool != null)
        {
            return myPathImagePool.getImageById(incID);
            
        }
        return null;
    }

    public Sprite getForkSpriteByName(string incId)
    {
        if(myForkImagePool != null) 
        { 
            // Exact, case-sensitive name match; the first sprite with that name is returned.
            return myForkImagePool.getImageByStringID(incId);
        }

        Debug.LogError("Trying to get a fork sprite but we didn't build the pool yet");
        return null;
    }
}
