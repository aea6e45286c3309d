using UnityEngine;

/// <summary>
/// A path of cubic Bezier curves joined end to end: points 0-3 make the first curve, 3-6 the next, and so on.
/// The points are local to the transform; t runs from 0 (first point) to 1 (last point) over all curves.
/// </summary>
public class BezierSpline : MonoBehaviour
{
    public Vector3[] points;

    public int CurveCount
    {
        get { return (points.Length - 1) / 3; }
    }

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
            t = Mathf.Max(t, 0f) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }
        float oneMinusT = 1f - t;
        Vector3 point = points[i] * (oneMinusT * oneMinusT * oneMinusT)
            + points[i + 1] * (3f * oneMinusT * oneMinusT * t)
            + points[i + 2] * (3f * oneMinusT * t * t)
            + points[i + 3] * (t * t * t);
        return transform.TransformPoint(point);
    }
}
