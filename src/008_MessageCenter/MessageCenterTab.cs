/*
 * Tab whose write-only Active setter swaps the tab sprite and shows or hides its background and
 * content together.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageCenterTab : MonoBehaviour
{
    [SerializeField] private Sprite TabActive;
    [SerializeField] private Sprite TabInactive;

    [SerializeField] private Image Tab;
    [SerializeField] private GameObject Background;
    [SerializeField] private GameObject Content;

    public bool Active
    {
        set 
        { 
            Tab.sprite = value ? TabActive : TabInactive; 
            Background.SetActive(value);
            Content.SetActive(value);
        }
    }
}
