/*
 * One reward row of an offer cell, whose image and text ShopOfferCellView.AddItem fills.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShopOfferItem : MonoBehaviour
{
    public Image Image;
    public TextMeshProUGUI Text;
}
