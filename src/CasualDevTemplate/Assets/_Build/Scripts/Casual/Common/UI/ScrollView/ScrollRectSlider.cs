/*
 * Slider that mirrors a ScrollRect. SetNormalizedValue copies the y value for a vertical scroll,
 * or else the x value for a horizontal one. It shows the slider only while the content is at least
 * as tall as the ScrollRect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSlider : Slider
{
    public ScrollRect ScrollRect;

    public void SetNormalizedValue(Vector2 scrollNormalizedValue)
    {
        if (ScrollRect == null)
        {
            return;
        }
        
        if (ScrollRect.content != null)
        {
            RectTransform panelTransform = ScrollRect.GetComponent<RectTransform>();
            gameObject.SetActive(ScrollRect.content.rect.height >= panelTransform.rect.height);           
        }
        
        if (ScrollRect.vertical)
        {
            normalizedValue = scrollNormalizedValue.y;
        }
        else if(ScrollRect.horizontal)
        {
            normalizedValue = scrollNormalizedValue.x;
        }
    }
}
