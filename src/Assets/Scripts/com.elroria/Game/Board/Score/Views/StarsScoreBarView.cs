/*
 * Positions the star objects already assigned in _stars along the bar, using their offset
 * fractions of the bar's width.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsScoreBarView : StarsScoreView
{
	public override void CreateStars(int[] scores, float[] offsets) {
        _scores = scores;
        _offsets = offsets;

        RectTransform rect = gameObject.GetComponent<RectTransform>();
        float totalWidth = rect.rect.width;
        
        RectTransform starTransform = null;
        float starPostion = 0f;

        for (int i = 0; i < _offsets.Length; ++i) {
            starTransform = _stars[i].GetComponent<RectTransform>();
            // The offset fraction is measured from the left edge and then shifted by half the
            // width. With a width of 400, an offset of 0.5 gives x = 0 and an offset of 0.25 gives
            // x = -100.
            starPostion = _offsets[i] * totalWidth - (totalWidth / 2);
            
            starTransform.localPosition = new Vector2(starPostion, starTransform.localPosition.y);
        }
    }
}
