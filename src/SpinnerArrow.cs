using UnityEngine;

/// <summary>
/// The arrow over the spinner wheel; SpinSpinner holds it.
/// </summary>
public class SpinnerArrow : MonoBehaviour
{
}
