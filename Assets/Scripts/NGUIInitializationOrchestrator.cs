/*
 * Drives the startup UI by mapping event bus notifications onto four panels: the request indicator
 * while experiences are fetched, the update dialogue when new content is found, the download
 * progress bar, and the loading panel until the runtime is ready. Every handler is attached in
 * Awake and detached in OnDestroy so the bus never calls back into a destroyed object. Dispose
 * returns all four panels to the state each captured in its own Awake.
 */
using UnityEngine;

public class NGUIInitializationOrchestrator : MonoBehaviour
{
    public NGUIRequest requestController;
    public NGUIDownloadDialogue dialogueController;
    public NGUIDownload downloadController;
    public NGUILoad loadController;
    
    private void Awake()
    {
        NREventBus.Instance.OnDownloadExperiencesStarted += RequestStarted;
        NREventBus.Instance.OnDownloadExperiencesEnded += RequestEnded;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize += HandleNREventBusInstanceOnNewContentsDownloadAlertWithTotalSize;
        NREventBus.Instance.OnDownloadStarted += HandleNREventBusInstanceOnDownloadStarted;
        NREventBus.Instance.OnDownloadProgressUpdate += HandleNREventBusInstanceOnDownloadProgressUpdate;
        NREventBus.Instance.OnDownloadError += DownloadError;
        NREventBus.Instance.OnDownloadEnded += DownloadEnded;
        NREventBus.Instance.OnLoadContentsStarted += LoadStarted;
        NREventBus.Instance.OnRuntimeIsReady += RuntimeIsReady;
        NREventBus.Instance.OnNRDispose += Dispose;
    }

    private void OnDestroy()
    {
        NREventBus.Instance.OnDownloadExperiencesStarted -= RequestStarted;
        NREventBus.Instance.OnDownloadExperiencesEnded -= RequestEnded;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize -= HandleNREventBusInstanceOnNewContentsDownloadAlertWithTotalSize;
        NREventBus.Instance.OnDownloadStarted -= HandleNREventBusInstanceOnDownloadStarted;
        NREventBus.Instance.OnDownloadProgressUpdate -= HandleNREventBusInstanceOnDownloadProgressUpdate;
        NREventBus.Instance.OnDownloadError -= DownloadError;
        NREventBus.Instance.OnDownloadEnded -= DownloadEnded;
        NREventBus.Instance.OnLoadContentsStarted -= LoadStarted;
        NREventBus.Instance.OnRuntimeIsReady -= RuntimeIsReady;
        NREventBus.Instance.OnNRDispose -= Dispose;
    }

    private void RequestStarted()
    {
        DebugHelper.Log("Request Started (UI)");

        this.requestController.Enable();
    }

    private void RequestEnded()
    {
        DebugHelper.Log("Request Ended (UI)");

        this.requestController.Disable();
    }

    private void HandleNREventBusInstanceOnNewContentsDownloadAlertWithTotalSize(int size)
    {
        DebugHelper.Log("New Contents Alert with " + size + "(UI)");

        // The message comes from NGUIOrchestrator, which Initialize fills from the setup or a
        // default; the dialogue uses its own default only when this is null.
        this.dialogueController.Enable(size, NGUIOrchestrator.Instance.updateMessage);
    }

    private void HandleNREventBusInstanceOnDownloadStarted(int size)
    {
        DebugHelper.Log("Download Started with "+size+"(UI)");

        // This size is what later progress updates are divided by.
        this.downloadController.Enable(size);
    }

    private void HandleNREventBusInstanceOnDownloadProgressUpdate(int progress)
    {
        // Progress must be in the same units as the size given at OnDownloadStarted, since
        // NGUIDownload turns their ratio into a percentage.
        this.downloadController.UpdateProgress(progress);
    }

    private void DownloadError()
    {
        DebugHelper.LogWarning("Download Failed (UI)");

        // An error hides the progress bar exactly as a finished download does; its percentage text
        // and fill stay as they were until Dispose resets them.
        this.downloadController.Disable();
    }

    private void DownloadEnded()
    {
        DebugHelper.Log("Download Ended (UI)");

        this.downloadController.Disable();
    }

    private void LoadStarted()
    {
        DebugHelper.Log("Load Started (UI)");

        this.loadController.Enable();
    }

    private void RuntimeIsReady()
    {
        DebugHelper.Log("Runtime is Ready (UI)");

        // The loading panel is shown at load start and faded out only once the runtime reports
        // ready.
        this.loadController.Disable();
    }

    private void Dispose()
    {
        DebugHelper.Log("Dispose Received on NGUI Initialization Controller (UI)");

        // Each Reset restores only what that panel recorded in its Awake, such as alpha, text,
        // fill or scale.
        this.requestController.Reset();
        this.dialogueController.Reset();
        this.downloadController.Reset();
        this.loadController.Reset();
    }
}
