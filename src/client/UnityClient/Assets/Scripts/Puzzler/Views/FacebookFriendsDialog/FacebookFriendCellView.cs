/*
 * Fills one row of a recycling scroll list with several friend slots. Each Cell shows a name, a
 * profile picture and a check toggle, and reports toggle changes as a user id and state.
 * FacebookFriendCellView receives models one at a time after ResetCell and places them front to
 * back or back to front, depending on the reset's order. It requests profile images for filled
 * slots once an image service is set, and checks each answer against the slot's name because a
 * recycled slot may hold another friend by then.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

[System.Serializable]
public class Cell
{
    [SerializeField] GameObject holder;
    [SerializeField] TextMeshProUGUI labelName;
    [SerializeField] Image imageProfile;
    [SerializeField] Toggle toggle;

    public UnityAction<string, bool> OnCellViewCheck;

    private FacebookFriendCellVO _dataModel;

    /// <summary>
    /// This sprite is shared by every Cell and loaded once, on first use.
    /// </summary>
    private static Sprite profileSpriteEmpty = null;

    public bool Filled
    {
        get { return _dataModel != null; }
    }

    /// <summary>
    /// This reads the model without a null check, so callers test Filled first, as
    /// RetrieveProfileImage does.
    /// </summary>
    public string Name
    {
        get { return _dataModel.Name; }
    }

    public FacebookFriendCellVO DataModel
    {
        set
        {
            // A null model hides the slot and resets its picture. A model sets the name and the
            // toggle; changing isOn runs onValueChanged listeners, so the model's own state may be
            // reported back through OnValueChanged.
            _dataModel = value;
            holder.SetActive(_dataModel != null);

            if (_dataModel == null)
            {
                imageProfile.sprite = GetDefaultSprite();
            }
            else
            {
                labelName.text = _dataModel.Name;

                toggle.isOn = _dataModel.Checked;
            }
        }
    }

    public Sprite Image
    {
        set
        {
            if (imageProfile != null)
            {
                imageProfile.sprite = value;
            }
        }
    }

    public void SetupToggle()
    {
        toggle.onValueChanged.AddListener(OnValueChanged);
    }

    public void SetToggle(bool value, bool sendEvents)
    {
        if (!sendEvents)
        {
            // With sendEvents false, the listener is detached for the assignment and attached
            // again, so the change reaches neither the model nor OnCellViewCheck.
            toggle.onValueChanged.RemoveListener(OnValueChanged);
        }

        toggle.isOn = value;

        if (!sendEvents)
        {
            toggle.onValueChanged.AddListener(OnValueChanged);
        }
    }

    private void OnValueChanged(bool value)
    {
        // The model is updated before the event, so a refilled slot shows the same checked state.
        _dataModel.Checked = value;
        if (OnCellViewCheck != null)
        {
            OnCellViewCheck(_dataModel.UserId, value);
        }
    }

    private static Sprite GetDefaultSprite()
    {
        if (profileSpriteEmpty == null)
        {
            profileSpriteEmpty = Resources.Load<Sprite>("Dialogs/Facebook/deco_user_pic");
        }
        return profileSpriteEmpty;
    }
}

public class FacebookFriendCellView : RecyclingScrollViewCell, IFacebookFriendCellView {
	
	[SerializeField] private List<Cell> list;
    public UnityAction<string, bool> OnCellViewCheck {
        set {
            // The handler is set on every slot in this row.
            foreach( var cell in list) {
                cell.OnCellViewCheck = value;
            }
        }
    }

    private int _index = 0;
    private RecyclingScrollViewCell.TypeOrder _order;
    private IFacebookImageService facebookImageService;
    public IFacebookImageService FacebookImageService {
        set {
            facebookImageService = value;
            // Setting the service also requests images for slots that were filled earlier.
            RetrieveProfileImage();
        }
    }

    protected override void Start()
	{
        base.Start();
        foreach( var cell in list) {
            cell.SetupToggle();
        }	
		
    }

	public override void ResetCell(TypeOrder order) {
        // The order stored here decides which end SetDataModel fills from until the next reset.
        _order = order;
        foreach( var cell in list) {
            cell.DataModel = null;
        }
        _index = 0;
        
    }

	/// <summary>
	/// Each call fills the next slot and requests images again for every slot filled so far. With
	/// three slots and LAST_TO_FIRST, the first call fills list[2] and the second fills list[1].
	/// More calls than HoldersAvailable since the last reset would index past the list.
	/// </summary>
	public override void SetDataModel(object model, UnityAction<string> unityAction = null){
        
        Cell cell = null;
        switch (_order)
        {
            case TypeOrder.FIRST_TO_LAST:
                cell = list[_index];
                break;
            case TypeOrder.LAST_TO_FIRST:
                cell = list[list.Count - 1 - _index];
                break;
        }
        _index++;
        FacebookFriendCellVO dataModel = (FacebookFriendCellVO)model;
        cell.DataModel = dataModel;
        RetrieveProfileImage();
		
	}

	public override int HoldersAvailable
	{
		get { return list.Count; }
	}

    private void RetrieveProfileImage()
    {
        // Slots are visited in fill order, and the loop stops at the first empty slot or when no
        // image service is set.
        for (int i = 0; i < _index; ++i)
        {
            Cell cell = null;
            switch (_order)
            {
                case TypeOrder.FIRST_TO_LAST:
                    cell = list[i];
                    break;
                case TypeOrder.LAST_TO_FIRST:
                    cell = list[list.Count - 1 - i];
                    break;
            }
        

            if (facebookImageService == null || !cell.Filled)
            {
                return;
            }

                // By the time the image arrives, the slot may be empty or refilled, so Filled and
                // the name are checked again before the picture is applied.
                facebookImageService.RequestProfileImageForName(cell.Name, (string userName, Texture2D sprite) =>
                {                    if (sprite != null && cell.Filled && userName == cell.Name)
                    {
                        // The sprite spans the whole texture and has a centred pivot.
                        cell.Image = Sprite.Create(sprite, new Rect(0.0f, 0.0f, sprite.width, sprite.height), new Vector2(0.5f, 0.5f));
                    }
                });

        }
    }
}
