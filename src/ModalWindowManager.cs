using UnityEngine;

/// <summary>
/// Parent of the modal windows; a modal window is showing while any of its children is active.
/// </summary>
public class ModalWindowManager : MonoBehaviour
{
    private static ModalWindowManager _modalWindowManager;

    public static ModalWindowManager GetManager
    {
        get
        {
            if (_modalWindowManager == null)
            {
                _modalWindowManager = FindObjectOfType<ModalWindowManager>();
            }
            return _modalWindowManager;
        }
    }

    private void Awake()
    {
        _modalWindowManager = this;
    }

    public bool isDisplayingModalWindow
    {
        get
        {
            foreach (Transform window in transform)
            {
                if (window.gameObject.activeSelf)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
