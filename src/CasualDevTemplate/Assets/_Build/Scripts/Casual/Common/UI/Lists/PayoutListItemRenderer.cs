/*
 * List item that shows a payment package's amount and icon. Setting Data fills in the count and
 * raises DataDirty so that a mediator can supply the icon afterwards.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class PayoutListItemRenderer : View, IListItemRenderer
{
    [SerializeField] private Image Icon;

    [SerializeField] private TMPro.TextMeshProUGUI Count;

    private PaymentPackageItem _data;
    public bool DataDirty = false;

    public void SetIconImage(Sprite icon)
    {
        if (_data == null)
        {
            return;
        }

        if (icon != null)
        {
            Icon.sprite = icon;
        }
    }

    public object Data
    {
        get { return _data; }
        set
        {
            // A value that is not a package leaves the item empty, with its count text and
            // DataDirty unchanged.
            _data = value as PaymentPackageItem;
            if (_data == null)
            {
                return;
            }

            Count.text = _data.amount.ToString();
            DataDirty = true;
        }
    }
}
