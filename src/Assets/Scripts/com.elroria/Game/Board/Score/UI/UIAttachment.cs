using Com.ElroRia.CasualUI;
using UnityEngine;

/// <summary>
/// Places a subclass on the portrait or landscape holder. The listener is added in Awake and
/// removed in OnDestroy, so the static helper keeps no destroyed object.
/// </summary>
public abstract class UIAttachment : MonoBehaviour
{

    public RectTransform portraitHolder;
    public RectTransform landscapeHolder;
    public float distance;
    public float defaultScale = .55f;

    private void Awake() {
        OrientationHelper.AddListener(OnOrientationChange);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Attaches once at start, so placement does not wait for an orientation change.
        attach();
    }
    private void OnDestroy() {
        OrientationHelper.RemoveListener(OnOrientationChange);
    }

    /// <summary>
    /// Updates and moves this item to the suitable holder. Uses latest device orientation
    /// </summary>
    public void attach()
    {
        OnOrientationChange(OrientationHelper.ActiveOrientation);
    }

    /// <summary>
    /// Finds the right anchor for this item based on device orientation
    /// </summary>
    /// <param name="orientation">Simple Orientation of device <seealso cref="SimpleOrientationEnum"/></param>
    private void OnOrientationChange(SimpleOrientationEnum orientation)
    {
        RectTransform holder;
        // Any orientation other than Landscape uses the portrait holder.
        if (orientation.Equals(SimpleOrientationEnum.Landscape))
        {
            holder = landscapeHolder;
        }
        else
        {
            holder = portraitHolder;
        }
        // The position comes from the holder's transform, not from its rect.
        var position = new Vector2(holder.transform.position.x,holder.transform.position.y);

        // The z value is the negated camera z. The converted points therefore lie the camera's
        // distance from z = 0 away.
        var bottomCenter = Camera.main.ScreenToWorldPoint(new Vector3(holder.rect.center.x, holder.rect.bottom, -Camera.main.transform.position.z));
        var bottomRight = Camera.main.ScreenToWorldPoint(new Vector3(holder.rect.center.x + holder.rect.width, holder.rect.bottom, -Camera.main.transform.position.z));
        var topCenter = Camera.main.ScreenToWorldPoint(new Vector3(holder.rect.center.x, holder.rect.top, -Camera.main.transform.position.z));
        // Centre to centre-plus-width spans one full rect width, converted to world units.
        var width = Mathf.Abs(bottomRight.x - bottomCenter.x);
        var height = Mathf.Abs(topCenter.y - bottomCenter.y);

        // The smaller world dimension is the suggested scale, so the item fits both ways.
        var scale = Mathf.Min(width, height);
        attach(position, scale, orientation);
    }

    /// <summary>
    /// Specific attachment method for each item type
    /// </summary>
    /// <param name="position">Position of the holder</param>
    /// <param name="scale">Scale suggested for the item</param>
    /// <param name="orientation">Device orientation</param>
    protected abstract void attach(Vector2 position, float scale, SimpleOrientationEnum orientation);
 }
