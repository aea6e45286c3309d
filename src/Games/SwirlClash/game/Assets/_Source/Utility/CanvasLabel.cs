/*
 * On Awake, also in the editor, renames its GameObject after Label and caches its transform.
 */
using UnityEngine;

[ExecuteInEditMode]
internal class CanvasLabel : MonoBehaviour
{
    public CanvasEnum Label;
    public Transform CanvasTransform;

    private void Awake()
    {
        CanvasTransform = gameObject.transform;
        name = Label.ToString();
    }
}
