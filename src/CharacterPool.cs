using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// A fresh pool holds 20 characters; drawn friends leave the list and come back as exes.
/// </summary>
public class CharacterPool
{
    
    private List<Character> _characterPool = new List<Character>();
    private List<Character> checkedOutCharacters = new List<Character>();

    //Fresh Instance Constructor
    public CharacterPool(CharacterManager _charMan){
        SpawnCharacters(_charMan);
    }//End Constructor

    //Constuctor for when loaded
    public CharacterPool(List<Character> loadedCharacaters){
        _characterPool = loadedCharacaters;
        UpdateCharacterNamesFromTwitch(_characterPool); 
    }

    //Equip/Remove Methods
    public Character GetRandomFriend(){
        // Throws on an empty pool.
        Character newFriend = _characterPool[UnityEngine.Random.Range(0, _characterPool.Count)];
        RemoveFriendFromPool(newFriend);
        return newFriend;
    }//end Get FRiend
    public void ReturnFriend(Character exFriend){
        exFriend.MakeCharacterEx();
        _characterPool.Add(exFriend);
    }//end Get FRiend
    public void RemoveFriendFromPool(Character newFriend){
        _characterPool.Remove(newFriend);
    }//end REmove Friend

    //Pull out a random deck of X friends to provide to the player
    public List<Character> getDeck(int deckSize, bool freshPool = false){
        
        List<Character> tempList = new List<Character>();
        if(freshPool){
            checkedOutCharacters = new List<Character>();
        }

        // Needs at least as many characters not yet checked out as the deck size; fewer logs an
        // error and returns an empty deck.
        if(deckSize <= _characterPool.FindAll(c => !checkedOutCharacters.Contains(c)).Count){//deck sizie is good
            while(tempList.Count < deckSize){//keep going until our characters completely fill our list
                Character charToAdd = _characterPool[UnityEngine.Random.Range(0, _characterPool.Count)];//Get a character
                if(!checkedOutCharacters.Contains(charToAdd)){
                    checkedOutCharacters.Add(charToAdd);
                    tempList.Add(charToAdd);
                }//end if
            }//end while
        }else{//deck size is too big to work with
            UnityEngine.Debug.LogError("Trying to request a character Deck from the CharacterPool that is larger than the current pool of characters");
        }
        return tempList;

    }//end GetCharacter

    public List<Character> getCharacters{
        get{return _characterPool;}
    }

    //Create a List of Random Characters
    public void SpawnCharacters(CharacterManager _charMan){
        for(int i = 0; i < 20; i++){
            _characterPool.Add(new Character(_charMan));
        }
        UpdateCharacterNamesFromTwitch(_characterPool);
    }//End SpawnCharacters

    public void RefreshCharacterPool(CharacterManager _charMan){
        //lower the count by 10
        for(int i = 0; i < 10; i++){
            // Removes 10 random characters, possibly some that are checked out; a pool under 10
            // throws.
            _characterPool.Remove(_characterPool[UnityEngine.Random.Range(0, _characterPool.Count)]);
        }//end for

        //get the count back up to 20
        List<Character> freshChars = new List<Character>();//a new list to pass to twitch later
        for(int i = 0; i < 10; i++){
            Character temp = new Character(_charMan);
            _characterPool.Add(temp);
            freshChars.Add(temp);
        }//end for

        // Only the new characters are renamed, so kept characters keep their names.
        UpdateCharacterNamesFromTwitch(freshChars);
    }

    //When a new character Pool is created, update the character stats using twitch channel names.
    public void UpdateCharacterNamesFromTwitch(List<Character> myCharacters){
        if(GetTwitchChannelNames.Instance != null && GetTwitchChannelNames.Instance.GetTwitchNames.Count > 0){//replace the names if channel names were loaded
            List<string> localNames = new List<string>();
            localNames.AddRange(GetTwitchChannelNames.Instance.GetTwitchNames);
            Debug.LogError("local names " + localNames.Count);
            for(int i = 0; i < myCharacters.Count; i++){
                // Stops once every viewer name is used.
                if(localNames.Count > 0){
                    int nameIndex = UnityEngine.Random.Range(0, localNames.Count);
                    // Each name is removed after use, so one batch never gets the same name twice.
                    myCharacters[i].getName = localNames[nameIndex];
                    myCharacters[i].getName = myCharacters[i].getName.Replace(System.Environment.NewLine, string.Empty);
                    localNames.RemoveAt(nameIndex);
                }
                else{break;}
            }
        }
    }

    
}//End CharacterPool
