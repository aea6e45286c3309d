/*
 * Presents one episode button. SetStatus picks a preview sprite by episode Id from the locked or
 * unlocked array, shows the checkmark or lock icon, and decides whether DispatchOnPressed passes
 * presses on to the OnPressed event. The same Id indexes the serialized width table that the
 * mediator reads to unfold the tile.
 */
#define LOGGER_CONSOLE

using System;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

public class EpisodeView : View {
    /// <summary>
    /// Starts with an empty handler, so it can be raised when nothing has subscribed.
    /// </summary>
    public event System.Action OnPressed = () => { };


    public int Id;

    public Transform ChapterContent;
    public Transform ChapterSelection;

    [SerializeField]
    private Image _buttonBackGround = null;

    [SerializeField]
    private Image _buttonCheckmark = null;

    [SerializeField]
    private Image _buttonLock = null;

    [SerializeField]
    private Sprite[] _unlockedPreviews = null;

	[SerializeField]
    private Sprite[] _lockedPreviews = null;

    [SerializeField]
    private float[] _unfoldedWidths = null;

    /// <summary>
    /// Stays true until a Locked status arrives, so presses pass through before SetStatus is first
    /// called.
    /// </summary>
    private bool _active = true;

    public void DispatchOnPressed()
    {
        if (_active)
            OnPressed();
    }

    private void UpdateImage(EpisodeStatus status)
    {
        var statusImages = status == EpisodeStatus.Locked ? _lockedPreviews : _unlockedPreviews;
        // A missing array, an Id past its end or a null entry keeps the current background sprite.
        if (statusImages != null && statusImages.Length > Id && statusImages[Id] != null)
        {
            _buttonBackGround.sprite = statusImages[Id];
        }
    }

    public void SetStatus(EpisodeStatus status)
    {
        UpdateImage(status);

        switch (status)
        {
            case EpisodeStatus.Locked:
                _buttonCheckmark.enabled = false;
                _buttonLock.enabled = true;
                _active = false;
                break;
            case EpisodeStatus.Unlocked:
                _buttonCheckmark.enabled = false;
                _buttonLock.enabled = false;
                _active = true;
                break;
            case EpisodeStatus.Finished:
                _buttonCheckmark.enabled = true;
                _buttonLock.enabled = false;
                _active = true;
                break;
        }
    }

    /// <summary>
    /// Returns 0 when the table has no entry for this Id; the mediator then uses its default width.
    /// </summary>
    public float GetUnfoldedWidth()
    {
        float unfoldedWidth = 0;
        if (_unfoldedWidths.Length > Id)
        {
            unfoldedWidth = _unfoldedWidths[Id];
        }
        return unfoldedWidth;
    }
}
