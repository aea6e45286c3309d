/*
 * Describes one shop item by id, title and icon name; the Image getter loads the sprite from
 * Resources under UI/Icons/Shop/ on first read and caches it.
 */
using UnityEngine;

public class ShopItem
{
    public int Id;
    public string ImagePath;
    public string Title;

    private Sprite _image;
    public Sprite Image
    {
        get
        {
            // A failed load leaves _image null, so the next read tries again; assigning Image
            // directly skips loading.
            if (_image == null && ImagePath != null)
            {
                _image = Resources.Load<Sprite>("UI/Icons/Shop/" + ImagePath);
            }
            return _image;
        }
        set { _image = value; }
    }
}
