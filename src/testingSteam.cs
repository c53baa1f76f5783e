using UnityEngine;
using Steamworks;

public class testingSteam : MonoBehaviour
{
   // Start is called before the first frame update
   void Start()
   {
      // Runs only when the Steam wrapper has initialised; the stat write result is kept but not
      // checked.
      if (SteamManager.Initialized){
         string name = SteamFriends.GetPersonaName();
         bool wasSet;
         wasSet = SteamUserStats.SetStat("stat_3", 1);
         Debug.Log(name);
      }
   }

   // Update is called once per frame
   void Update()
   {
     
   }
}
