/*
 * Each LateUpdate, sets the first child's world X to this object's world X times amount, keeping
 * the child's Y and Z; with amount 0.5 and parent X 10, the child X becomes 5.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{

    private RectTransform _rectTransform;
    private RectTransform _childTransform;
    [Range(0f, 1.5f)]
    public float amount;

    // Use this for initialization
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
        // Needs at least one child with a RectTransform.
        _childTransform = transform.GetChild(0).GetComponent<RectTransform>();
    }

    void LateUpdate()
    {
        Vector3 parentPos = _rectTransform.position;
        Vector3 childPos = _childTransform.position;

        _childTransform.position = new Vector3(parentPos.x * amount, childPos.y, childPos.z);
    }
}
