/*
 * A MonoBehaviour whose per-frame Update has an empty body.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    void Update()
    {
    }
}
