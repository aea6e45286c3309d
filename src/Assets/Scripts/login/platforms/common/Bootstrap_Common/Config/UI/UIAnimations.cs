/*
 * Animation trigger names that the floater and dialog descriptors pass to AddAnimationTriggerName.
 */
using UnityEngine;

class UIAnimations {
    public const string AppearTopAuto = "AppearTopAuto";
    public const string AppearDisappearPopAuto = "AppearDisappearPopAuto";
    public const string AppearPop = "AppearPop";
}
