using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attribute sets and names from tab-separated lines, with draw pools that avoid repeats until they
/// run out.
/// </summary>
public class AttributePool 
{

    private List<CharacterRace> _races = new List<CharacterRace>();
    private List<CharacterRace> _racePool = new List<CharacterRace>();
    private List<CharacterOccupation> _occupations = new List<CharacterOccupation>();
    private List<CharacterOccupation> _occupationPool = new List<CharacterOccupation>();
    private List<CharacterAlignment> _alignments = new List<CharacterAlignment>();
    private List<CharacterAlignment> _alignmentPool = new List<CharacterAlignment>();

    private List<string> _maleNames = new List<string>();
    private List<string> _femaleNames = new List<string>();

    public AttributePool(string [] attributeFile, string [] nameFile)
    {
        ParseAttribteFile(attributeFile); //parse the attribute file which is the file with all the races/alignments/occupations which will  be set manually
        ParseNameFile(nameFile);//parse the name file, need to break apart the long list at somepoint
    }

    private void ParseAttribteFile(string[] data) //parse that file
    {
        for(int i = 0; i < data.Length;i++)
        {
            string[] splitData = data[i].Split('\t');//split the current line at the tab index

            // The first field is the kind and each remaining field becomes one attribute; unknown
            // kinds are logged and skipped.
            switch (splitData[0])//check the first word in the add the data to the correct attributePool List, and append the interactions to the interactions found in the files
            {
                case ("Race"):
                    for(int k = 1; k < splitData.Length; k++)
                    {
                        _races.Add(new CharacterRace(splitData[k]));
                    }
                    break;
                case ("Occupation"):
                    for (int k = 1; k < splitData.Length; k++)
                    {
                        _occupations.Add(new CharacterOccupation(splitData[k]));
                    }
                    break;

                case ("Alignment"):
                    for (int k = 1; k < splitData.Length; k++)
                    {
                        _alignments.Add(new CharacterAlignment(splitData[k]));
                    }
                    break;
                default:
                    Debug.LogError("Cannot identify string of " + splitData[0] + " in the filler file");
                    break;
            }
        }

        // Pools start as full copies of the master lists.
        _racePool.AddRange(_races);
        _alignmentPool.AddRange(_alignments);
        _occupationPool.AddRange(_occupations);
    }

    private void ParseNameFile(string[] data) // another parse function to get the names split out
    {
        for (int i = 0; i < data.Length; i++)
        {
            string[] splitData = data[i].Split('\t');
            if (splitData[0] == "male") 
            {
                for (int k = 1; k < splitData.Length; k++)
                {
                   _maleNames.Add(splitData[k]);
                }
            }
            else if (splitData[0] == "female") 
            {
                for (int k = 1; k < splitData.Length; k++)
                {
                    _femaleNames.Add(splitData[k]);
                }
            }
            else
            {
                Debug.LogError("Can't parse name header of type " + splitData[0]);
            }
        }
    }

    public CharacterRace getRandomRace
    {
        get
        {
            CharacterRace myRace = _racePool[UnityEngine.Random.Range(0, _racePool.Count)];
            _racePool.Remove(myRace);
            // When the pool refills, the item just drawn is left out so it is not picked twice in
            // a row, unless it is the only one.
            if (_racePool.Count == 0)
            {
                _racePool.AddRange(_races);
                if (_racePool.Count > 1)
                {
                    _racePool.Remove(myRace);//dont add back in an object thats already been used recently
                }
            }
            return myRace;
        }
    }

    public List<CharacterRace> getRaces
    {
        get
        {
            return _races;
        }
    }

    public CharacterOccupation getRandomOccupation
    {
        get
        {
            CharacterOccupation myOccupation = _occupationPool[UnityEngine.Random.Range(0, _occupationPool.Count)];
            _occupationPool.Remove(myOccupation);
            if (_occupationPool.Count == 0)
            {
                _occupationPool.AddRange(_occupations);
                if (_occupationPool.Count > 1)
                {
                    _occupationPool.Remove(myOccupation);
                }
            }
            return myOccupation;
        }
    }

    public CharacterAlignment getRandomAlignment
    {
        get
        {
            CharacterAlignment myAlignment = _alignmentPool[UnityEngine.Random.Range(0, _alignmentPool.Count)];
            _alignmentPool.Remove(myAlignment);
            if (_alignmentPool.Count == 0)
            {
                _alignmentPool.AddRange(_alignments);
                if (_alignmentPool.Count > 1)
                {
                    _alignmentPool.Remove(myAlignment);
                }

            }
            return myAlignment;
        }
    }

    public List<string> getMaleNames
    {
        get
        {
            // Returns null, not an empty list, when no names were loaded.
            if (_maleNames.Count < 1)
            {
                Debug.LogError("something is trying to get the names attribute pool but it has not been parsed");
                return null;
            }
            return _maleNames;
        }
    }

    public List<string> getFemaleNames
    {
        get
        {
            if (_femaleNames.Count < 1)
            {
                Debug.LogError("something is trying to get the names attribute pool but it has not been parsed");
                return null;
            }
            return _femaleNames;
        }
    }


    /// <summary>
    /// The i-- revisits the shifted index after a removal, so consecutive empty strings are all
    /// removed.
    /// </summary>
    private List<string> cleanStrings(List<string> stringsToClean)
    {
        for (int i = 0; i < stringsToClean.Count; i++)
        {
            if (stringsToClean[i] == string.Empty)
            {
                stringsToClean.Remove(stringsToClean[i]);
                i--;
            }
        }
        return stringsToClean;
    }

}
