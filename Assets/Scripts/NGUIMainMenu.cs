/*
 * Main menu bar whose buttons are chosen in Initialize: each enabled button is counted. Once the
 * grid has laid them out, the slide target is set to BUTTON_SIZE times that count and the fade-in
 * starts. A dispose event on the bus restores the alpha taken in Awake, slides the bar back, hides
 * every grid child and zeroes the count so Initialize can run again.
 */
using FentaRen.Events;
using UnityEngine;

public class NGUIMainMenu : MonoBehaviour
{
    public TweenAlpha tweenAlpha;
    
    public TweenPosition tween;
    
    public UIGrid grid;
    
    public GameObject buttonInstructions;
    
    public GameObject buttonNative;
    
    public GameObject buttonSync;
    
    public GameObject buttonExit;

    private UIWidget widget;

    private float initialAlpha;

    private int numberOfButtons = 0;

    private Vector3 initialPosition;

    private void Awake()
    {
        widget = GetComponent<UIWidget>();
        initialAlpha = widget.alpha;
        NREventBus.Instance.OnNRDispose += Reset;
    }

    private void OnDestroy()
    {
        NREventBus.Instance.OnNRDispose -= Reset;
    }

    public void Initialize(bool withInstructions, bool withNative, bool withSync, bool withExit)
    {
        EnableButton(buttonInstructions, withInstructions);
        EnableButton(buttonNative, withNative);
        EnableButton(buttonSync, withSync);
        EnableButton(buttonExit, withExit);
        // The handler unsubscribes itself, so the tween target is computed once per Initialize,
        // after the layout.
        grid.onReposition += GridHasRepositioned;
        grid.Reposition();
    }

    private void EnableButton(GameObject button, bool enable)
    {
        button.SetActive(enable);
        if (enable)
        {
            // The count only grows here and is cleared only in Reset; for example, enabling three
            // buttons gives a slide target of 3*BUTTON_SIZE.
            this.numberOfButtons++;
        }
    }

    private void GridHasRepositioned()
    {
        grid.onReposition -= GridHasRepositioned;
        tween.to = new Vector3(NGUIOrchestrator.Instance.BUTTON_SIZE*this.numberOfButtons, 0, 0);
        tweenAlpha.PlayForward();
    }

    private void Reset()
    {
        // Alpha is set directly rather than tweened, so the bar goes back at once to the alpha it
        // had in Awake while the slide plays back.
        widget.alpha = initialAlpha;
        tween.PlayReverse();
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        grid.Reposition();
        this.numberOfButtons = 0;
    }

    public void InstructionsWasPressed()
    {
        DebugHelper.Log("Instructions Button was pressed");
        NREventBus.Instance.RaiseShowTutorial();
    }

    public void NativeWasPressed()
    {
        DebugHelper.Log("Native Button was pressed");
        NREventBus.Instance.RaiseShowComplementaryView();
    }

    public void SyncWasPressed()
    {
        DebugHelper.Log("Sync Button was pressed");
    }

    public void ExitWasPressed()
    {
        DebugHelper.Log("Exit Button was pressed");
        NREventBus.Instance.RaiseRuntimeEnded();
    }
}
