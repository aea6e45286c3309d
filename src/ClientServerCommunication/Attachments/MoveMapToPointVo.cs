/*
 * Bundles a target transform, a duration and a completion callback.
 */
using System;
using UnityEngine;

public struct MoveMapToPointVo
{
    public Transform Target;

    public float Duration;

    public Action Callback;
}
