/*
 * Tab button that switches between an active and an inactive look by moving under one of two
 * holders and swapping its sprite and label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TabController : MonoBehaviour
{
    [SerializeField]
    private RectTransform activeTabHolder;
    [SerializeField]
    private RectTransform inactiveTabHolder;

    [SerializeField]
    private TextMeshProUGUI textActive;
    [SerializeField]
    private TextMeshProUGUI textInactive;

    [SerializeField]
    private Image image;

    [SerializeField]
    private Sprite inactiveSprite;

    [SerializeField]
    private Button button;

    private Sprite _defaultSprite;
    
    public bool Active
    {
        set
        {
            // Passing false keeps the local position and scale, so the tab takes its layout from
            // the new holder.
            transform.SetParent(value ? activeTabHolder : inactiveTabHolder, false);
            // The first call records the image's starting sprite as the active sprite, so a later
            // activation restores it.
            if (_defaultSprite == null)
            {
                _defaultSprite = image.sprite;
            }
            image.sprite = value ? _defaultSprite : inactiveSprite;

            textActive.gameObject.SetActive(value);
            textInactive.gameObject.SetActive(!value);
        }
    }

    public String Text {
        set
        {
            textActive.text = value;
            textInactive.text = value;
        }
    }

    public UnityEngine.Events.UnityAction Listener
    {
        set
        {
            if (button != null)
            {
                // Null clears all click listeners; any other value is added, so setting two
                // listeners makes both run.
                if (value == null)
                {
                    button.onClick.RemoveAllListeners();
                }
                else
                {
                    button.onClick.AddListener(value);
                }
            }
        }
    }
}
