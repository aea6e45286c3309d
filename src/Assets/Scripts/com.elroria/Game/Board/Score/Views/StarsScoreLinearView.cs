/*
 * Builds one star from the prefab for each offset, as a child of this transform, and anchors it
 * horizontally at that fraction of the width.
 */
using UnityEngine;

public class StarsScoreLinearView : StarsScoreView
{

    [SerializeField]
    private GameObject starPrefab;

    [SerializeField]
    private float maxValue = 1f;


    public override void CreateStars(int[] scores, float[] offsets) {
        _scores = scores;
        _offsets = offsets;
        _stars = new GameObject [offsets.Length];
       

        for (int i = 0; i < offsets.Length; i++) {

            var obj = Instantiate(starPrefab);
            // Passing false keeps the prefab's local layout under the new parent instead of its
            // world position.
            obj.transform.SetParent(transform , false);
            var rect = obj.GetComponent<RectTransform>();
            // Setting the min and max x to the same offset pins the anchor at that fraction. For
            // example, 0.5 centres the star.
            rect.anchorMin = new Vector2(offsets[i], rect.anchorMin.y);
            rect.anchorMax = new Vector2(offsets[i], rect.anchorMax.y);
            _stars[i] = obj;
        }
    }
}
