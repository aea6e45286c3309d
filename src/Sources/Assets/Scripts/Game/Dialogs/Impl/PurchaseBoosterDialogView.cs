/*
 * Displays the booster purchase dialog: a holder and a sprite per booster type, plus parallel
 * arrays of slot widgets addressed by index. The mediator fills them through the setters. Close
 * handling and the title go through the window handed over in OnAttachToWindow.
 */
using UnityEngine;
using Com.ElroRia.CasualUI;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using strange.extensions.mediation.impl;

public class PurchaseBoosterDialogView : View, IWindowListener, IPurchaseBoosterDialog
{
	[Header("Text")]

	[SerializeField]
	private TextMeshProUGUI labelShopDescription;

    /// <summary>
    /// Values 1 to 7 double as one-based positions in boosterHolders and boosterSprites, and None
    /// selects nothing.
    /// </summary>
    public enum BoosterType
    {
        None = 0,
        Tornado = 1,
		ThunderBolt = 2,
		Charge = 3,
		ColorComet = 4,
		PreBoosterColorRemoval = 5,
		PreBoosterAddMoved = 6,
		PreBoosterLineAndBomb = 7,
    } 

	[SerializeField][Tooltip("Should be the same order as BoosterType enum in PurchaseBoosterDialogView")]
    private GameObject[] boosterHolders;

    [SerializeField] private Sprite[] boosterSprites;

	[SerializeField]
	private TextMeshProUGUI[] slotsAmounts;

	[SerializeField]
	private TextMeshProUGUI[] slotsButtonTexts;

	[SerializeField]
	private TextMeshProUGUI[] slotsPrices;

	[SerializeField]
	private Image[] slotsImages;

	[SerializeField]
	private Button[] slotsButtons;

	private IWindow _window;
    private BoosterTypeEnum _imageType;

	[SerializeField]
	private GameObject[] slotsBanners;

    public GameObject GameObject
    {
        get { return this.gameObject; }
    }

    /// <summary>
    /// Shows only the holder at the value minus one, provided the array has that many entries:
    /// Charge (3) shows holder index 2. The slot sprites are set in any case.
    /// </summary>
    public void SetBoosterImage(BoosterType boosterType)
    {
        if (boosterHolders != null && boosterType > BoosterType.None && boosterHolders.Length >= (int) boosterType)
        {
            for (var i = 0; i < boosterHolders.Length; i++)
            {
                if (i != (int) (boosterType - 1))
                {
                    var holder = boosterHolders[i];
                    holder.SetActive(false);
                }
            }
            boosterHolders[(int) boosterType - 1].SetActive(true);
        }
        
        SetSlotImages(boosterType);
    }

	/// <summary>
	/// Every slot gets the same sprite, the one at the value minus one, or no sprite for None.
	/// </summary>
	private void SetSlotImages(BoosterType boosterType)
    {
		for (var i = 0; i < slotsImages.Length;i++) {
			switch (boosterType) {

			case BoosterType.None:
				slotsImages [i].sprite = null;
				continue;

			default:
				slotsImages [i].sprite = boosterSprites [(int)boosterType - 1];
				continue;
			}
		}
    }

	/// <summary>
	/// Turns on only the banner whose index matches, so -1 turns them all off.
	/// </summary>
	public void SetPopular(int index){
		for (var i = 0; i < slotsBanners.Length; i++) {
			slotsBanners[i].SetActive(index == i);
		}
	}
	
	/// <summary>
	/// Indexes past the slot array are ignored. An amount of 5 reads "x5".
	/// </summary>
	public void SetAmount(int index, int amount){
		if (index < slotsAmounts.Length) {
			slotsAmounts [index].text = "x" + amount;
		}
	}

	public void SetBoosterCost(int index, int cost){
		if (index < slotsPrices.Length) {
			slotsPrices [index].text = cost.ToString();
		}
	}

	/// <summary>
	/// Needs _window, which only OnAttachToWindow sets, so the window must be attached first.
	/// SetTitle has the same need.
	/// </summary>
	public void SetOnCloseDialog(UnityAction e){
		_window.CloseButton.Listener = e;
	}

	public void SetOnPurchaseConfirm(int index, UnityAction e){
		if (index < slotsButtons.Length) {
			slotsButtons [index].onClick.AddListener (e);
		}
	}

	public void SetButtonText(int index, string text){
		if (index < slotsButtonTexts.Length) {
			slotsButtonTexts [index].text = text;
		}
	}

	public void SetDescription(string description){
		labelShopDescription.text = description;
	}

	public void SetTitle(string title){
		_window.Title = title;
	}

	#region IWindowListener implementation

	/// <summary>
	/// Also shows the window's HCPanel attachment.
	/// </summary>
	public void OnAttachToWindow(IWindow window)
	{
		_window = window;
		_window.GetAttachment("HCPanel").SetActive(true);
	}

	public void OnWindowVisibilityChanged(bool visible)
	{
	}

	public void OnCloseWindow()
	{
	}

	#endregion

	public void OnAnimationEvent(string eventText)
	{
	}
}
