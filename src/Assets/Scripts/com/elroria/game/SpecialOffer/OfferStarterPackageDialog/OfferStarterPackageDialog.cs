/*
 * Holds four serialized TextMeshPro fields and sets their text. OfferStarterPackageDialogView
 * forwards description, button and discount text to a portrait instance of it.
 */
using TMPro;
using UnityEngine;

public class OfferStarterPackageDialog : MonoBehaviour
{
    /// <summary>
    /// These references are assigned in the inspector; a setter on an unassigned field throws.
    /// </summary>
    [SerializeField] private TextMeshProUGUI Title;
    [SerializeField] private TextMeshProUGUI BuyButton;
    [SerializeField] private TextMeshProUGUI MessageDesc;
    [SerializeField] private TextMeshProUGUI DiscountValue;

    public void SetTitle(string text)
    {
        Title.text = text;
    }

    public void SetDescription(string text)
    {
        MessageDesc.text = text;
    }

    public void SetButtonText(string text)
    {
        BuyButton.text = text;
    }

    public void SetDiscountValue(string text)
    {
        DiscountValue.text = text;
    }
}
