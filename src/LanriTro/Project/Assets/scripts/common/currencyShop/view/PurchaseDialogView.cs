/*
 * Shows the outcome of a purchase. DisplayPurchase sets the message and an optional item icon, and
 * switches icon, frame and font material between the success and fail asset sets. Ray and star
 * decorations are visible only on success. While active, Update spins the ray image, and the
 * window's Continue button closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.ElroRia.CasualUI;
using Core.Payment;
using strange.extensions.mediation.impl;

public class PurchaseDialogView : View, IWindowListener
{
    [SerializeField]
    private Image _rayDecorations;

    [SerializeField]
    private Image _starsDecorations;

    [SerializeField]
    private Image _itemIcon;

    [SerializeField]
    private Image _statusIcon;

    [SerializeField]
    private Image _statusFrame;

    [SerializeField]
    private TMPro.TextMeshProUGUI _statusText;

    [SerializeField]
    private StatusAssets _succcessAssets;

    [SerializeField]
    private StatusAssets _failAssets;

    [System.Serializable]
    public class StatusAssets
    {
        public Sprite Icon;
        public Sprite Frame;
        public Material FontMaterial;
    }
    
    [SerializeField]
    private TMPro.TextMeshProUGUI _amountText;

    [SerializeField]
    private Image _amountInfinite;
    
    public const float GlowRotationSpeed = -20.0f;

    private float _glowRotation = 0.0f;

    private IWindow _window;

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        // Without a Continue action, this view gives the dialog no close button.
        IActionButton actionButton = window.GetAction<IActionButton>("Continue");
        if (actionButton != null)
        {
            actionButton.Text = Localize.Text("dialog_purchaseSuccess_button");
            actionButton.Listener = CloseWindow;
        }
    }

    public void CloseWindow()
    {
        _window.Close();
    }

    public void OnCloseWindow()
    {
    }

    public void OnAnimationEvent(string eventText)
    {
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    private void Update()
    {
        // Rotates at -20 degrees per second, so after 1.5 seconds the angle is -30; the angle
        // keeps accumulating, and Quaternion.Euler accepts any value.
        _glowRotation += GlowRotationSpeed*Time.deltaTime;
        _rayDecorations.transform.localRotation = Quaternion.Euler(0,0,_glowRotation);
    }

    public void DisplayPurchase(bool success, string message, Sprite icon)
    {
        _statusText.text = message;
        // A null icon keeps whatever sprite the item image already had.
        if (icon != null)
        {
            _itemIcon.sprite = icon;
        }
        
        _rayDecorations.gameObject.SetActive(success);
        _starsDecorations.gameObject.SetActive(success);
        
        _statusIcon.sprite = success ? _succcessAssets.Icon : _failAssets.Icon;
        _statusFrame.sprite = success ? _succcessAssets.Frame : _failAssets.Frame;
        _statusText.fontSharedMaterial = success ? _succcessAssets.FontMaterial : _failAssets.FontMaterial;
    }
}
