/*
 * Loads downloadable content from a DLC folder under the application's data path, once, when the
 * manager first initializes. CheckForDlc loads each .bundle file as an AssetBundle and
 * deserializes each .dat file into a DLCData keyed by its file name. Map packs are built only if
 * both kinds of file were found, pairing each bundle with the data whose key equals the bundle
 * name. In builds, pairing also needs Steam initialized and the bundle name, read as a Steam app
 * ID, to be an installed DLC; in the editor that check is skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public class DLCManager : MonoBehaviour
{
    /// <summary>
    /// Appended to Application.dataPath, so the folder lives inside the data path.
    /// </summary>
    private const string dlcFolder = "/DLC/";
    private const string bundleIdentifier = "bundle";
    private const string mapPackIdentifier = "asset";
    private const string expansionIdentifier = "expansion";
    private const string dataIdentifier = "dat";
    private static DLCManager _dlcManager;
    /// <summary>
    /// Guards Init so repeated OnEnable calls or the Instance path do not load the bundles twice.
    /// </summary>
    private bool dlcLoaded;
    private List<AssetBundle> myBundles = new List<AssetBundle>();
    private Dictionary<string, DLCData> myDlcDataFiles = new Dictionary<string, DLCData>();
    private List<DLCMapPack> myMapPacks = new List<DLCMapPack>();
    #region accessors
    public static DLCManager Instance
    {
        get
        {
            if (_dlcManager == null)
            {
                if (FindObjectOfType<DLCManager>() != null)
                {
                    _dlcManager = FindObjectOfType<DLCManager>();
                    return _dlcManager;
                }
                else
                {
                    // With no manager in the scene, one is created on a new GameObject.
                    // AddComponent already triggers OnEnable and therefore Init, so the explicit
                    // Init call that follows returns at once on the flag.
                    GameObject dlcManagerHolder = new GameObject();
                    _dlcManager = dlcManagerHolder.AddComponent<DLCManager>();
                    _dlcManager.Init();
                    DontDestroyOnLoad(dlcManagerHolder);
                    return _dlcManager;
                }

            }
            else
            {
                return _dlcManager;
            }
        }
    }
    public List<DLCMapPack> getMapPacks
    {
        get
        {
            return myMapPacks;
        }
    }
    #endregion
    private void OnEnable()
    {
        Init();
    }
    private void Init()
    {
        if (!dlcLoaded)
        {
            dlcLoaded = true;
            bool hasDLC = CheckForDlc();
            if (hasDLC)
            {
                if (!Application.isEditor)
                {
                    CreateDLCObjects();
                }
                else
                {
                    CreateDLCobjectsInEditor();
                }
            }
        }
    }
    public bool CheckForDlc()
    {
        // A missing folder yields no files, and the method returns false.
        string[] files = Directory.Exists(Application.dataPath + dlcFolder) ? Directory.GetFiles(Application.dataPath + dlcFolder) : new string[0];
        BinaryFormatter formatter;
        AssetBundle tempbundle = null;
        Debug.LogError("files found in dlc folder: " + files.Length);
        for (int i = 0; i < files.Length; i++)
        {
            // Files are classified by how their full name ends, not by an exact extension match.
            if (files[i].EndsWith(bundleIdentifier))
            {
                tempbundle = AssetBundle.LoadFromFile(files[i]);
                myBundles.Add(tempbundle);
            }
            else if (files[i].EndsWith(dataIdentifier))
            {
                try
                {
                    formatter = new BinaryFormatter();
                    using (FileStream bundleserializer = File.Open(files[i], FileMode.Open))
                    {
                        DLCData tempDataFile = new DLCData();
                        // The key is the file name without its extension, so a file named
                        // 12345.dat is stored under 12345 and pairs only with a bundle named
                        // 12345.
                        tempDataFile = (DLCData)formatter.Deserialize(bundleserializer);
                        string id = Path.GetFileNameWithoutExtension(files[i]);
                        myDlcDataFiles.Add(id,tempDataFile);
                    }
                }
                catch
                {
                    Debug.LogError("unable to load " + files[i] + " as a DLC data object");
                }
              
            }
        }
        for(int i = 0; i < myBundles.Count;i++)
        {
            Debug.LogError("bundle " + myBundles[i]);
        }
        // Both kinds of file are needed: bundles alone or data alone count as no DLC.
        if(myBundles.Count > 0 && myDlcDataFiles.Count > 0)
        {
            return true;
        }
        return false;
    }
    public void CreateDLCObjects()
    {
        for (int i = 0; i < myBundles.Count; i++)
        {
            // If Steam is not initialized, the whole loop stops, so no map pack is built.
            if (SteamManager.Initialized)
            {
                uint parsedValue;
                // The bundle name doubles as the Steam app ID. A name that does not parse as a
                // uint is logged and skipped.
                if(uint.TryParse(myBundles[i].name,out parsedValue))
                {
                    Steamworks.AppId_t testAppId = new Steamworks.AppId_t(parsedValue);
                    if (Steamworks.SteamApps.BIsDlcInstalled(testAppId))
                    {
                       if(myDlcDataFiles.ContainsKey(myBundles[i].name))
                       {
                            myMapPacks.Add(new DLCMapPack(myBundles[i],myDlcDataFiles[myBundles[i].name]));
                            Debug.Log("Loading DLC map pack with ID of " + myBundles[i].name);
                       }
                       else
                       {
                            Debug.LogError("We have a legal DLCData object but no matching Asset Bundle, check your naming conventions");
                       }
                    }
                    else
                    {
                        Debug.LogError("We have DLC files in our DLC folder, but they are either not properly installed or not legitimately owned");
                    }
                }
                else
                {
                    Debug.LogError("unable to parse DLC with ID of " + myBundles[i].name);
                }
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Editor variant that pairs bundles with data files by name only, with no ownership check.
    /// </summary>
    public void CreateDLCobjectsInEditor()
    {
        for (int i = 0; i < myBundles.Count; i++)
        {
            if (myDlcDataFiles.ContainsKey(myBundles[i].name))
            {
                myMapPacks.Add(new DLCMapPack(myBundles[i], myDlcDataFiles[myBundles[i].name]));
                Debug.Log("Loading DLC map pack with ID of " + myBundles[i].name);
            }
            else
            {
                Debug.LogError("We have a legal DLCData object but no matching Asset Bundle, check your naming conventions");
            }

        }
    }
}
