/*
 * Declares an empty class with no members or behavior.
 */
namespace Pz.UI.HardCurrencyShop
{
    using Com.ElroRia.CasualUI;
    using UnityEngine;

    public class HardCurrencyShopDialogHelper
    {

    }
}
