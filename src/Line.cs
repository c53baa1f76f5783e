/*
 * Holds two public positions, p0 and p1, with no behaviour.
 */
using UnityEngine;

public class Line : MonoBehaviour
{

	public Vector3 p0, p1;

}
