/*
 * Shows a serialized list of popup objects one at a time. Init shows only the first, each NextTip
 * moves to the next, and NextTip on the last hides the overlay and raises close.
 */
using System.Collections.Generic;
using UnityEngine;

public class OverlayBubbles : MonoBehaviour
{

    public ClosePanel close;

    [SerializeField]
    List<GameObject> myPopups = new List<GameObject>();

    public void Awake()
    {
    }

    public void Init()
    {
        gameObject.SetActive(true);
        for(int i = 0; i < myPopups.Count; i++)
        {
            myPopups[i].SetActive(false);
        }
        if(myPopups.Count > 0)
        {
            myPopups[0].SetActive(true);
        }
    }

    public void NextTip()
    {
        int currentIndex = 0;
        // The last active popup sets the index. If none is active, it stays 0, so popup 1 appears.
        // With an empty list, close fires at once.
        for(int i = 0; i < myPopups.Count; i++)
        {
            if (myPopups[i].activeInHierarchy)
            {
                currentIndex = i;
            }
        }
        if(currentIndex < myPopups.Count - 1)
        {
            myPopups[currentIndex].SetActive(false);
            myPopups[currentIndex + 1].SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
            if (close != null)
            {
                close();
            }
        }
    }

    public delegate void ClosePanel();
}
