/*
 * Lists preference keys; SessionCount is its only member, implicitly 0.
 */
using UnityEngine;

public enum PreferenceKey
{
    SessionCount
}
