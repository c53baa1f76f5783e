/*
 * Spawns NumberOfNPC yellow "@" labels at the world origin when the scene starts. It uses
 * TextMeshPro when SpawnType is 0 and the legacy TextMesh with TheFont for any other value, so the
 * two text systems can be compared under the same load.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;


        private void Awake()
        {
        }


        // Use this for initialization
        private void Start()
        {
            // Every object is placed at the same point, so a count of 12 stacks twelve overlapping
            // labels.
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro tm = go.AddComponent<TextMeshPro>();
                    tm.alignment = TextAlignmentOptions.Center;
                    tm.fontSize = 96;
                    tm.text = "@";
                    tm.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh tm = go.AddComponent<TextMesh>();
                     // The TextMesh renderer draws with the font's material, so TheFont must be
                     // assigned whenever SpawnType is not 0.
                     go.GetComponent<Renderer>().sharedMaterial = TheFont.material;


                    tm.font = TheFont;
                    tm.anchor = TextAnchor.MiddleCenter;
                    tm.fontSize = 96;
                    tm.color = new Color32(255, 255, 0, 255);
                    tm.text = "@";
                }
            }
        }
    }
}
