/*
 * Hover target for a notification icon: when the pointer enters, the shared NotificationManager
 * shows this icon's serialized hint text beside it, and when it leaves, the hint is hidden again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NotificationIcon : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    private string myData;

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Inactive icons are skipped, so a hidden icon cannot raise a hint.
        if (NotificationManager.Instance != null && gameObject.activeInHierarchy)
        {
            NotificationManager.Instance.DisplayNotificationHint(myData, gameObject.GetComponent<RectTransform>());
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (NotificationManager.Instance != null && gameObject.activeInHierarchy)
        {
            NotificationManager.Instance.ToggleDisplayOff();
        }
    }
}
