/*
 * Runs an endless firework display over a set of fixed points. Start fires one firework at the
 * first point, then Update waits FireworkDelay seconds between launches, each time picking a
 * random point that is not already playing. Finished firework objects are deactivated and pooled
 * in _fireworks for reuse, so new instances are created only when the pool is empty. Every launch
 * dispatches OnFireworkAnimationSignal so a listener can play a sound.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using Spine.Unity;
using com.elroria.ggLog;

public class FireworksView : View
{
    public Signal OnFireworkAnimationSignal = new Signal();

    public GameObject FireworkPrefab;

    public float FireworkDelay = 1.5f;

    public FireworkPoint[] FireworkPoints;

    /// <summary>
    /// Grows every frame and resets only when a firework is launched, so while all points are busy
    /// it keeps growing and the next free point fires on the first frame it is free.
    /// </summary>
    private float _timeSinceLastFirework;

    /// <summary>
    /// Pool of inactive, finished firework instances; entries are added by the completion handler
    /// and taken from the front by PlayFirework.
    /// </summary>
    private List<GameObject> _fireworks = new List<GameObject>();

    private void Start()
    {
        if(FireworkPrefab == null)
        {
            GGLog.LogError("Firework prefab missing", LogMessageType.UI);
        }
        
        if(FireworkPoints.Length > 0)
        {
            AddFirework(FireworkPoints[0]);
        }
    }

    void Update()
    {
        _timeSinceLastFirework += Time.deltaTime;
        // Example: with FireworkDelay 1.5, the first launch from Update happens on the first frame
        // where the accumulated time passes 1.5 seconds.
        if(_timeSinceLastFirework > FireworkDelay)
        {
            // Copies the points and drops the busy ones, keeping only free ones to choose from.
            var freePoints = new List<FireworkPoint>(FireworkPoints);
            for(var i = freePoints.Count - 1; i >= 0; i--)
            {
                if(freePoints[i].Playing)
                {
                    freePoints.RemoveAt(i);
                }
            }

            if(freePoints.Count > 0)
            {
                _timeSinceLastFirework = 0.0f;
                // Random.Range with integer bounds excludes the upper bound, so the index is
                // always valid.
                PlayFirework(freePoints[Random.Range(0, freePoints.Count)]);
            }
        }
    }

    /// <summary>
    /// Reuses the oldest pooled instance when one exists, otherwise creates a new one.
    /// </summary>
    private void PlayFirework(FireworkPoint point)
    {
        if(_fireworks.Count > 0)
        {
            StartAnimation(_fireworks[0], point);
            _fireworks.RemoveAt(0);
        }
        else
        {
            AddFirework(point);
        }
    }

    private void AddFirework(FireworkPoint point)
    {
        var fireworkGo = Instantiate(FireworkPrefab);
        fireworkGo.transform.SetParent(transform, worldPositionStays: false);

        StartAnimation(fireworkGo, point);
    }

    private void StartAnimation(GameObject fireworkGo, FireworkPoint point)
    {
        // Dispatched before the animation is set up, so the sound and the visual start in the same
        // frame.
        OnFireworkAnimationSignal.Dispatch();

        fireworkGo.SetActive(true);
        var anim = fireworkGo.GetComponentInChildren<SkeletonAnimation>();
        fireworkGo.transform.position = point.Position;
        BoardHelper.RestartSkeletonAnimation(anim);
        point.Playing = true;

        // Declared as null first so the lambda can refer to itself and unsubscribe after one
        // completion; without that, reused instances would gather handlers and run them several
        // times per animation.
        Spine.AnimationState.CompleteDelegate onComplete = null;
        onComplete = (state, trackIndex, loopCount) =>
        {
            _fireworks.Add(fireworkGo);
            point.Playing = false;
            anim.state.Complete -= onComplete;
            fireworkGo.SetActive(false);
        };
        anim.state.Complete += onComplete;
    }

    [System.Serializable]
    public class FireworkPoint
    {
        public Vector2 Position;

        [HideInInspector]
        public bool Playing;
    }
}
