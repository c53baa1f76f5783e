/*
 * Loads every sprite under one Resources folder, built from a subdirectory plus an identifier,
 * into a list and hands them out by index or by asset name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DragonTavern.SaveData;

public class ImagePool 
{
    private List<Sprite> myImages = new List<Sprite>();
    private string myIdentifier = string.Empty;

    //instantiated with the image pools

    public ImagePool(string identifier, string SubDirectory)
    {
        myIdentifier = identifier;

        try
        {
            // The folder path is the subdirectory, then the identifier, then a slash, e.g.
            // RACE_MALE_DIR with identifier Elf loads Selfies/Male/Elf/.
            IEnumerable<Sprite> incMyImages = Resources.LoadAll<Sprite>(SubDirectory + myIdentifier + "/");
            foreach (Sprite item in incMyImages)
            {
                myImages.Add(item);
            }
        }
        catch
        {
            Debug.LogError("Unable to find folder of images with name of " + myIdentifier);
        }


    }

    //getters

    public int getRandomImage { get { return Random.Range(0,myImages.Count); } }

    //method
    public Sprite getImageById(int id)
    {
        try
        {
            // An index outside 0..count-1 throws inside the try and is turned into a logged error
            // and a null sprite, e.g. id 3 in a pool of three.
            return myImages[id];
        }
        catch
        {
            Debug.LogError("Unable to return image with id of " + id + " from image pool with ID of " + myIdentifier);
            return null;
        }
        
    }

    public Sprite getImageByStringID(string ID)
    {
        Sprite returningSprite = null; 
             for (int i = 0; i < myImages.Count; i++)
                {
                    if(myImages[i].name == ID)
                    {
                        returningSprite = myImages[i];
                        break;
                    }
                }
        // Null after the scan means no sprite name matched, so the miss is logged before returning
        // null.
        if(returningSprite == null)
        {
            Debug.LogError("Unable to find a sprite with string of " + ID);
        }

        return returningSprite;
    }

    //getters
    public string getIdentifier { get { return myIdentifier; } }

}
