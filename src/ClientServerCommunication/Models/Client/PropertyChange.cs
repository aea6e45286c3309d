/*
 * Kinds of property change, Clear fixed at 0 and the others following.
 */
using UnityEngine;

public enum PropertyChangeType
{
    Clear = 0,
    Update,
    Updated,
    Request
}
