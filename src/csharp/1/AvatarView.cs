/*
 * Moves the avatar along a BezierSpline from its stored curve index to another one. A coroutine
 * started through CoroutineHelper does the moving and stores the new index when it is done.
 */
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;

public class AvatarView : View
{
    public int currentPosition;

    private IEnumerator _moveRoutine;

    public void MoveAlongSpline(BezierSpline spline, int endPoint, float duration, float delay = 0, System.Action callback = null)
    {
        // Duration is per curve segment: 0.5 s from index 2 to index 5 gives 1.5 s, and moving
        // backwards takes the same time.
        _moveRoutine = MoveAlongSlineRoutine(spline, currentPosition, endPoint, duration * Mathf.Abs(currentPosition - endPoint), delay, callback);
        CoroutineHelper.Start(_moveRoutine);
    }

    protected override void OnDestroy()
    {
        // Stops the last started routine so it no longer moves this object after destruction.
        if (_moveRoutine != null)
            CoroutineHelper.Stop(_moveRoutine);
        base.OnDestroy();
    }

    private IEnumerator MoveAlongSlineRoutine(BezierSpline spline, int startPoint, int endPoint, float duration, float delay = 0, System.Action callback = null)
    {
        yield return new WaitForSeconds(delay);

        // Curve indexes become spline parameters: index 3 of 6 curves gives 0.5.
        float start = startPoint / (float)spline.CurveCount;
        float end = endPoint / (float)spline.CurveCount;
        float time = 0;


        transform.position = spline.GetPoint(start);
        gameObject.SetActive(true);

        while(time < 1)
        {
            // SinusDamp reshapes linear progress before it is mapped between start and end.
            Vector3 position = spline.GetPoint(Mathf.Lerp(start, end, FunctionsHelper.SinusDamp(time)));
 
            transform.position = position;
            time += Time.deltaTime / duration;
            yield return null;
        }

        // Snaps to the exact end point, since the loop's last sample used a time below 1.
        transform.position = spline.GetPoint(end);
        currentPosition = endPoint;
        if (callback != null)
            callback();
    }
}
