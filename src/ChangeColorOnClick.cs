using UnityEngine;
using UnityEngine.UI;

//This class is mostly used in the Choices/dialogue cards and the tavern upgrade confirm panel
public class ChangeColorOnClick : MonoBehaviour
{
    [SerializeField]
    private Color startColor;
    [SerializeField]
    private Color clickedColor;
    [SerializeField]
    private Image myImage;

    private void Awake()
    {
        // Every card starts in its start colour when it wakes, whatever colour it was last left
        // in.
        myImage.color = startColor;
    }
    public void ChangeColor()
    {
        myImage.color = clickedColor;
    }
}
