/*
 * Sets the localized text of the message center's title, connect button, offline message and
 * accept-all button once, when the object wakes.
 */
using UnityEngine;
using TMPro;

public class MessageCenterLocalizator : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _titleText;

    [SerializeField]
    private TextMeshProUGUI _connectButtonText;

    [SerializeField]
    private TextMeshProUGUI _offlineMessageText;

    [SerializeField]
    private TextMeshProUGUI _acceptAllButtonText;

    private void Awake()
    {
        // Each field must be assigned in the Inspector; an unassigned one throws here, and the
        // labels after it stay unset.
        this._titleText.text = Localize.Text("messageCenter_title");
        this._connectButtonText.text = Localize.Text("screen_startGame_connectFacebook");
        this._offlineMessageText.text = Localize.Text("dialog_facebookConnectFailure_title");
        this._acceptAllButtonText.text = Localize.Text("messageCenter_acceptAll_button");
    }
}
