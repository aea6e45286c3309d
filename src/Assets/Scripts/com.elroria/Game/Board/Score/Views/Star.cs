using UnityEngine;
using UnityEngine.UI;

public class Star : MonoBehaviour
{
    public Image image;

    public Sprite emptySprite;
    public Sprite fullSprite;

    // Start is called before the first frame update
    void Start()
    {
        
        image.sprite = emptySprite;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Returns true only when the sprite actually changes. A star that is already full reports
    /// false, so no repeat sound follows.
    /// </summary>
    public bool fill()
    {
        if (image.sprite != fullSprite)
        {

            image.sprite = fullSprite;
            return true;
        }
        return false;
    }
    public void restart()
    {
        image.sprite = emptySprite;
    }
}
