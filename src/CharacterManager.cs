/*
 * Builds the trait and attribute pools from files, then holds the character pool, which is filled
 * either by spawning new characters or from a saved list; the pools must exist before any
 * character is built or cleaned.
 */
using System.Collections.Generic;

public class CharacterManager{

    private TraitPool _traitPool;
    private AttributePool _attPool;

    private CharacterPool _charPool;

    //Constructor for the first load, or when starting a new game
    public CharacterManager(){
         // Traits whose unlock level is at most the save's current level become available to new
         // characters.
         _traitPool = new TraitPool(FileManager.getTraitFile, FileManager.getTraitBonusDataFile, GameManager.Instance.getSave.getCurLevel);
         _attPool = new AttributePool(FileManager.getFillerFile, FileManager.getAttributeFile);
    }

    /// <summary>
    /// Loaded characters are wrapped as they are; unlike LoadAndCleanCharacterList, their traits
    /// are not re-linked to this trait pool.
    /// </summary>
    public CharacterManager(List<Character> loadedCharacaters){//Secondary Constructor if loading a save
        _traitPool = new TraitPool(FileManager.getTraitFile, FileManager.getTraitBonusDataFile, GameManager.Instance.getSave.getCurLevel);
        _attPool = new AttributePool(FileManager.getFillerFile, FileManager.getAttributeFile);
        _charPool = new CharacterPool(loadedCharacaters);
    }

    public void BuildCharacterPool(){
        // Spawns 20 characters, each reading this manager's attribute and trait pools.
        _charPool = new CharacterPool(this);
    }

    public void LoadAndCleanCharacterList(List<Character> incChar){
        for(int i = 0; i < incChar.Count; i++){
            // Swaps in the pool's trait with the same ID, or a random one if none matches.
            incChar[i].CleanCharacter(this);
        }
        _charPool = new CharacterPool(incChar);
    }

    /// <summary>
    /// Each getter logs an error and returns null while its pool is unset.
    /// </summary>
    public TraitPool getTraitPool{
        get{
            if(_traitPool == null){UnityEngine.Debug.LogError("Something is trying to get the trait pool, but it has not been made yet");return null;}
            return _traitPool;
        }
    }
    public AttributePool getAttPool{
        get{
            if(_attPool == null){UnityEngine.Debug.LogError("Something is trying to get the Attribute pool, but it has not been made yet");return null;}
            return _attPool;
        }
    }
    public CharacterPool getCharPool{
        get{
            if(_charPool == null){UnityEngine.Debug.LogError("Something is trying to get the Character pool, but it has not been made yet");return null;}
            return _charPool;
        }
    }
}//End CharacterManager
