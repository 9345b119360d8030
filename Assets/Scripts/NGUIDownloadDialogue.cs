/*
 * Update prompt: Enable fills the label with the download size in megabytes and fades the dialogue
 * in, and the yes and no buttons fade it out and report the choice on the event bus. Awake keeps
 * the starting alpha and text for Reset.
 */
using UnityEngine;

public class NGUIDownloadDialogue : MonoBehaviour
{
    public TweenAlpha tween;
    public UILabel label;

    private UIWidget widget;
    private float initialAlpha;
    private string initialText;

    private void Awake()
    {
        this.widget = GetComponent<UIWidget>();
        this.initialAlpha = this.widget.alpha;
        this.initialText = this.label.text;
    }

    public void Enable(int size, string updateMessage)
    {
        // The fallback text has a {0} placeholder that string.Format fills with the size in MB.
        if (updateMessage == null)
        {
            updateMessage = "Update Available {0} MB. Do you want to download now?";
        }

        // Rounding up means a partial megabyte is never shown as a smaller whole number.
        var totalMB = Mathf.CeilToInt(UnitConversionHelper.ConvertBytesToMegabytes(size));
        this.label.text = string.Format(updateMessage, totalMB);

        this.tween.PlayForward();
    }

    public void ButtonYesWasPressed()
    {
        // Both buttons fade the dialogue out before raising their event, so it is on its way out
        // whichever way the user answers.
        this.tween.PlayReverse();

        NREventBus.Instance.RaiseNewContentsDownloadApproved();
    }

    public void ButtonNoWasPressed()
    {
        this.tween.PlayReverse();

        NREventBus.Instance.RaiseNewContentsDownloadRejected();
    }

    public void Reset()
    {
        this.widget.alpha = this.initialAlpha;
        this.label.text = this.initialText;
    }
}
