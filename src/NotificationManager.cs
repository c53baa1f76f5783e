/*
 * Shows or hides three notification icons based on saved progress, and owns the single hint panel
 * that the icons fill on hover. Start registers the instance, hides the panel and runs
 * UpdateNotifications once; icons then call DisplayNotificationHint and ToggleDisplayOff through
 * Instance.
 */
using UnityEngine;
using TMPro;

public class NotificationManager : MonoBehaviour
{
    private static NotificationManager _notificationManager;

    [SerializeField]
    private TextMeshProUGUI description;

    [SerializeField]
    private RectTransform myDisplay;

    [SerializeField]
    private NotificationIcon trophyIcon;

    [SerializeField]
    private NotificationIcon traitIcon;

    [SerializeField]
    private NotificationIcon mapIcon;

    [SerializeField]
    private Vector3 displayOffset = Vector3.zero;

    /// <summary>
    /// Returns the cached instance, or else searches the scene and caches the match; if none exists
    /// it logs an error and returns null, so callers check for null.
    /// </summary>
    public static NotificationManager Instance
    {
        get
        {
            if(_notificationManager == null)
            {
                if(FindObjectOfType<NotificationManager>() != null)
                {
                    _notificationManager = FindObjectOfType<NotificationManager>();
                    return _notificationManager;
                }
                else
                {
                    Debug.LogError("Something in the scene is looking for the notification manager but one cannot be found");
                    return null;
                }
            }
            return _notificationManager;
        }
    }

    public void Start()
    {
        if(_notificationManager == null)
        {
            _notificationManager = this;
        }

        myDisplay.gameObject.SetActive(false);

        UpdateNotifications();
    }

    public void UpdateNotifications()
    {
        // A missing key reads as 0, so the trophy and trait icons stay hidden until a positive
        // count is saved.
        bool hasTrophies = PlayerPrefs.GetInt("Trophy", 0) > 0;
        bool hasTraits = PlayerPrefs.GetInt("Trait", 0) > 0;

        trophyIcon.gameObject.SetActive(hasTrophies);

        if(GameManager.Instance.getSave.getCurrentGems > 0)
        {
            Debug.Log(GameManager.Instance.getSave.getCurrentGems);
            mapIcon.gameObject.SetActive(true);
        }
        else
        {
            mapIcon.gameObject.SetActive(false);
        }

        traitIcon.gameObject.SetActive(hasTraits);
    }

    public void DisplayNotificationHint(string hint, RectTransform notificationLocation)
    {
        description.text = hint;
        // The panel sits at the icon's world position plus displayOffset; an icon at (100, 50, 0)
        // with an offset of (0, 40, 0) puts it at (100, 90, 0).
        myDisplay.position = notificationLocation.position + displayOffset;

        myDisplay.gameObject.SetActive(true);
    }

    public void ToggleDisplayOff()
    {
        myDisplay.gameObject.SetActive(false);
    }
}
