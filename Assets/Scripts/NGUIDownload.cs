/*
 * Download progress indicator: Enable stores the total size and fades the widget in,
 * UpdateProgress turns a progress count into a percentage label and fill amount, and Disable cuts
 * the fade and hides the widget. Awake records the starting alpha, text and fill so Reset can
 * restore them.
 */
using UnityEngine;

public class NGUIDownload : MonoBehaviour
{
    public TweenAlpha tween;
    public UISprite sprite;
    public UILabel label;

    private UIWidget widget;
    private float initialAlpha;
    private string initialText;
    private float initialFillAmount;

    private int size;
    private int progressInPercent;

    private void Awake()
    {
        this.widget = GetComponent<UIWidget>();
        this.initialAlpha = this.widget.alpha;
        this.initialText = this.label.text;
        this.initialFillAmount = this.sprite.fillAmount;
    }

    /// <summary>
    /// The size must be set here before UpdateProgress, which divides by it.
    /// </summary>
    public void Enable(int size)
    {
        this.size = size;
        this.tween.PlayForward();
    }

    public void UpdateProgress(int progress)
    {
        // Multiplying by 100L widens to long so large counts cannot overflow int, and the result
        // is rounded up; e.g. 1,500 of 4,000 gives 37.5, shown as 38%.
        this.progressInPercent = Mathf.CeilToInt((progress * 100L) / (float)this.size);
        this.progressInPercent = Mathf.Clamp(this.progressInPercent, 0, 100);
        this.label.text = this.progressInPercent + "%";

        this.sprite.fillAmount = this.progressInPercent / 100f;
    }

    public void Disable()
    {
        // Turning the tween off first keeps it from raising the alpha again after it is set to
        // zero.
        this.tween.enabled = false;
        this.widget.alpha = 0;
    }

    public void Reset()
    {
        this.widget.alpha = this.initialAlpha;
        this.label.text = this.initialText;
        this.sprite.fillAmount = this.initialFillAmount;
    }
}
