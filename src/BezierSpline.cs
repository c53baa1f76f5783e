using UnityEngine;

/// <summary>
/// A chain of cubic Bezier curves in local space: points 0-3 are the first curve, 3-6 the second,
/// and so on, each curve sharing its end point with the next. t from 0 to 1 runs along the whole
/// chain, an equal share of t for each curve.
/// </summary>
public class BezierSpline : MonoBehaviour
{
    public Vector3[] points = new Vector3[]
    {
        new Vector3(1f, 0f, 0f),
        new Vector3(2f, 0f, 0f),
        new Vector3(3f, 0f, 0f),
        new Vector3(4f, 0f, 0f)
    };

    private int CurveCount
    {
        get { return (points.Length - 1) / 3; }
    }

    /// <summary>
    /// t is clamped to 0..1; with two curves t = 0.75 is the middle of the second curve.
    /// </summary>
    public Vector3 GetPoint(float t)
    {
        int i;
        if (t >= 1f)
        {
            t = 1f;
            i = points.Length - 4;
        }
        else
        {
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }
        return transform.TransformPoint(Bezier.GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], t));
    }
}
