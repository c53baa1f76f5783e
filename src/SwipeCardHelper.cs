/*
 * Mirrors a SwipeCard's state with icons. Each fixed update it reads getState. For right, left or
 * up, it shows only the matching direction image and puts the like, dislike or superlike sprite on
 * the card image. For none, it hides all three icons and the card image. Each change is applied
 * only when the current display differs, so unchanged frames set nothing. Start deactivates the
 * helper's object when no card is assigned, which stops FixedUpdate from running.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeCardHelper : MonoBehaviour
{


    [SerializeField]
    SwipeCard myCard;

    [SerializeField]
    Image myCardImage;

    [SerializeField]
    Image RightImage;
    [SerializeField]
    Image LeftImage;
    [SerializeField]
    Image UpImage;

    [SerializeField]
    Sprite likeSprite;
    [SerializeField]
    Sprite dislikeSprite;
    [SerializeField]
    Sprite superlikeSprite;

    void Start()
    {
        if (myCard == null)
        {
            gameObject.SetActive(false);
            Debug.LogError("dont forget to set the swipe card for your swipe card helper");
        }
    }


    void FixedUpdate()
    {
        // Right maps to the like sprite, up to superlike, and left to dislike.
        switch (myCard.getState)
        {
            case SwipeState.right:
                if (!RightImage.gameObject.activeSelf)
                {
                    ToggleImage(RightImage);
                }
                if (myCardImage.sprite != likeSprite)
                {
                    myCardImage.sprite = likeSprite;
                }
                if (!myCardImage.gameObject.activeInHierarchy)
                {
                    myCardImage.gameObject.SetActive(true);
                }

                break;
            case SwipeState.up:
                if (!UpImage.gameObject.activeSelf)
                {
                    ToggleImage(UpImage);
                }
                if (myCardImage.sprite != superlikeSprite)
                {
                    myCardImage.sprite = superlikeSprite;
                }
                if (!myCardImage.gameObject.activeInHierarchy)
                {
                    myCardImage.gameObject.SetActive(true);
                }
                break;
            case SwipeState.left:
                if (!LeftImage.gameObject.activeSelf)
                {
                    ToggleImage(LeftImage);
                }
                if (myCardImage.sprite != dislikeSprite)
                {
                    myCardImage.sprite = dislikeSprite;
                }
                if (!myCardImage.gameObject.activeInHierarchy)
                {
                    myCardImage.gameObject.SetActive(true);
                }
                break;
            case SwipeState.none:
                // ToggleImage(null) hides every direction icon without showing another.
                if (LeftImage.gameObject.activeSelf || RightImage.gameObject.activeSelf || UpImage.gameObject.activeSelf)
                {
                    ToggleImage(null);
                }

                if (myCardImage.gameObject.activeInHierarchy)
                {
                    myCardImage.gameObject.SetActive(false);
                }
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// All three icons are hidden before the chosen one is shown, so at most one is visible after
    /// each call.
    /// </summary>
    void ToggleImage(Image chosenImage)
    {
        RightImage.gameObject.SetActive(false);
        LeftImage.gameObject.SetActive(false);
        UpImage.gameObject.SetActive(false);

        if (chosenImage != null)
            chosenImage.gameObject.SetActive(true);
    }
}
