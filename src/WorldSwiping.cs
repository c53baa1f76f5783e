/*
 * Builds the world-map selection screen and lets the player move between maps by dragging the
 * mouse or by calling the swipe methods. SpawnMaps parses the base rows first and then the rows of
 * each loaded DLC pack. Every row whose ID matches a prefab becomes an inactive child object, and
 * the order of spawning sets the swipe order. moveCamera then highlights and displays the map at
 * curIndex and calls ChooseMap. ChooseMap selects the map only if the save marks it unlocked, and
 * while a map is selected Update ignores drag input until DeselectMap is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class WorldSwiping : MonoBehaviour {
    static WorldSwiping _worldSwiping = null;
    /// <summary>
    /// The lookup uses the cached instance, then a scene search, and otherwise logs an error and
    /// returns null.
    /// </summary>
    public static WorldSwiping Instance {
        get {
            if (_worldSwiping == null) {
                if (GameObject.FindObjectOfType<WorldSwiping>() != null) {
                    _worldSwiping = GameObject.FindObjectOfType<WorldSwiping>();
                    return _worldSwiping;
                }
                Debug.LogError("Something in the scene is looking for World Swiping but it has not been set");
                return null;
            }
            return _worldSwiping;
        }
    }

    [SerializeField]
    int curIndex = 0;
    WorldMap chosenMap = null;
    float mouseDistance;
    [SerializeField]
    List<GameObject> myMaps = new List<GameObject>();
    [SerializeField]
    List<GameObject> spawnedMaps = new List<GameObject>();
    Vector3 mousePos = Vector3.zero;
    [SerializeField]
    float movementForSwipe = 0.3f;
    [SerializeField]
    float swipeThreashold = 0.2f;

    private void Awake() {
        // Awake fills the cache directly, so Instance needs no scene search once this object
        // exists.
        _worldSwiping = gameObject.GetComponent<WorldSwiping>();
    }
    //get this to spawn some very explicit maps that are group at the origin of this, and then spawn as children
    public void SpawnMaps(string[] mapData) {
        ParseMapFile(mapData);
        //find all loaded DLCMapPacks
        List< DLCMapPack > packs = DLCManager.Instance.getMapPacks;
        
        //Load a world of maps from this pack
        for (int i = 0; i < packs.Count; i++) {
            ParseMapFile(packs[i].getData.getMapData, packs[i].getData);
        }
        // Any exception from ReportMaps is swallowed, so spawning still finishes and the first map
        // is still displayed.
        try {
            ReportMaps();
        } catch {
            
        }
        
        // The coroutine is started by name so that StopAllCoroutines can cancel it before it is
        // restarted.
        StartCoroutine("moveCamera");
    }

    void ParseMapFile(string[] mapData, DLCData dlc = null) {
        GameSave mySave = GameManager.Instance.getSave;
        

        //System Map is data, the rest is dlc

        for (int i = 0; i < mapData.Length; i++) {
            // Each row is split on tabs. Column 0 is matched against a prefab's map ID, and the
            // whole row is passed to SetData together with the save and the DLC data, which is
            // null for base maps.
            string[] curData = mapData[i].Split("\t".ToCharArray());

            //setup logic for prefab 
            bool foundPrefab = false;
            // The loop does not stop at the first match, so every prefab with a matching ID spawns
            // its own copy.
            for (int j = 0; j < myMaps.Count; j++) {
                if (myMaps[j].GetComponent<WorldMap>().getMapID == curData[0]) {
                    foundPrefab = true;
                    spawnedMaps.Add(Instantiate(myMaps[j], transform.position, transform.rotation, transform));
                    // After being parented, each map has its local transform reset, so all maps
                    // overlap at this object's origin at unit scale. Only the active map is
                    // visible.
                    spawnedMaps[spawnedMaps.Count - 1].transform.localPosition = Vector3.zero;
                    spawnedMaps[spawnedMaps.Count - 1].transform.localScale = Vector3.one;
                    spawnedMaps[spawnedMaps.Count - 1].transform.localRotation = Quaternion.identity;
                    spawnedMaps[spawnedMaps.Count - 1].GetComponent<WorldMap>().SetData(curData, mySave, dlc);

                    spawnedMaps[spawnedMaps.Count - 1].gameObject.SetActive(false);
                }
            }
            if (!foundPrefab) {
                Debug.LogError("could not find a UI element for Map ID of " + curData[0]);
            }
        }
    }
    
    void ReportMaps() {
        int unlockedMaps = 0;
        for (int z = 0; z < spawnedMaps.Count; z++) {
            if (GameManager.Instance.getSave.getMapDataById(spawnedMaps[z].GetComponent<WorldMap>().getMapID).isMapUnlocked) {
                unlockedMaps++;
            }
        }
        CustomDebugger.Instance.DebugBehavior("Maps Unlocked " + unlockedMaps);
    }

    /// <summary>
    /// This throws when no maps have been spawned, because index 0 is then out of range.
    /// </summary>
    public WorldMap getCurMap() {
        return spawnedMaps[curIndex].GetComponent<WorldMap>();
    }

    public bool isMapSelected {
        get { return chosenMap != null; }
    }

    void Update() {
        if (chosenMap == null) {
            ChooseMapInput();
        }
    }
   
    void ChooseMapInput() {
        if (Input.GetMouseButtonDown(0)) {
            mousePos = Input.mousePosition;
        }
        if (Input.GetMouseButton(0)) {

            // The distance is positive when the pointer has moved left of where the press started.
            mouseDistance = mousePos.x - Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0)) {
            // movementForSwipe cancels out of this expression, leaving |distance| / Screen.width >
            // swipeThreashold. On a 1920-pixel-wide screen with a threshold of 0.2, the drag must
            // cover more than 384 pixels. A leftward drag (positive distance) moves to the next
            // map.
            if (Mathf.Abs(mouseDistance / (Screen.width * movementForSwipe) * movementForSwipe) > swipeThreashold) {

                if(mouseDistance > 0) {
                    SwipeWorldRight();
                } else {
                    SwipeWorldLeft();
                }
                mouseDistance = 0;
                mousePos = Vector3.zero;

            } else {
                // A release below the threshold redisplays the current map instead of moving.
                StopAllCoroutines();
                StartCoroutine("moveCamera");
            }
        }
    }

    /// <summary>
    /// Stars are summed over all spawned maps, whether locked or unlocked.
    /// </summary>
    public int getTotalStarsCollected {
        get {
            int stars = 0;
            for (int i = 0; i < spawnedMaps.Count; i++) {
                stars += spawnedMaps[i].GetComponent<WorldMap>().getMapStarsCompleted;
            }

            Debug.Log(stars + " return int in world swiping");

            return stars;
        }
    }

    /// <summary>
    /// At the last map this only plays a click. Otherwise it hides the current map, moves the index
    /// forward and redisplays.
    /// </summary>
    public void SwipeWorldRight() {
        if (curIndex < spawnedMaps.Count - 1) {
            AudioManager.Instance.SwipeRightOnCharacter();
            spawnedMaps[curIndex].gameObject.SetActive(false);
            curIndex++;
            StopAllCoroutines();
            StartCoroutine("moveCamera");
        } else {
            AudioManager.Instance.BasicClick();
        }
    }
    public void SwipeWorldLeft() {
        if (curIndex > 0) {
            AudioManager.Instance.SwipeLeftOnCharacter();
            spawnedMaps[curIndex].gameObject.SetActive(false);
            curIndex--;
            StopAllCoroutines();
            StartCoroutine("moveCamera");
        } else {
            AudioManager.Instance.BasicClick();
        }
    }

    /// <summary>
    /// All the work happens on the coroutine's first step. It then waits one fixed update and ends.
    /// </summary>
    IEnumerator moveCamera() {

        spawnedMaps[curIndex].GetComponent<WorldMap>().HighlightPaths();
        MapAndPathSelection.Instance.DisplayMap(spawnedMaps[curIndex].GetComponent<WorldMap>().getData);
        ChooseMap();

        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// The current map is always shown. When the map is unlocked, setting chosenMap stops swipe
    /// input in Update; when it is locked, chosenMap is left unchanged and the lock display is
    /// shown instead.
    /// </summary>
    public void ChooseMap() {
        spawnedMaps[curIndex].gameObject.SetActive(true);
        if(GameManager.Instance.getSave.getMapDataById(spawnedMaps[curIndex].GetComponent<WorldMap>().getMapID).isMapUnlocked) {
            chosenMap = spawnedMaps[curIndex].GetComponent<WorldMap>();
            MapAndPathSelection.Instance.ChooseMap(chosenMap);
        } else {
            MapAndPathSelection.Instance.LockMap();
            return;
        }
    }

    /// <summary>
    /// Clearing the selection turns drag input in Update back on.
    /// </summary>
    public void DeselectMap() {
        chosenMap = null;
    }
}
