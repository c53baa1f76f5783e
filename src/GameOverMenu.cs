using UnityEngine;
using TMPro;

/// <summary>
/// Its Start and Update methods are empty, so this component does nothing.
/// </summary>
public class GameOverMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
