/*
 * Shows a download progress ring and a percentage label. Initialize must supply the total byte
 * count and colour before Start reads them. Start listens on the event bus and builds a circle
 * centred on screen. Each progress event sets the percentage and the first point to draw, and
 * Update applies that point every frame, so the arc grows as the download advances. A
 * download-ended or dispose event removes the line, its camera and this component.
 */
using UnityEngine;

public class LansatoUIDownloadContents : MonoBehaviour
{
	const int VECTORLINE_WIDTH = 2;
	const string VECTORLINE_NAME = "circle";
	const float VECTORLINE_RADIUS = 0.15f;
	const float VECTORLINE_INITIALROTATION = -90;
	
	private VectorLine circle;
	private Vector2[] linePoints = new Vector2[100];
	private float lineProgress;
	private int radius;
	
	private bool downloadIsActive;
	private int totalSize, progressInPercent;
	private GUISkin skin;
	private Color uiColor;

	public LansatoUIDownloadContents ()
	{
	}
	
	void Start()
	{
		skin = NRGUISkinManager.skin;
		NREventBus.Instance.OnDownloadProgressUpdate += DownloadProgressUpdate;
		NREventBus.Instance.OnDownloadEnded += Unload;
		NREventBus.Instance.OnNRDispose += Unload;
		if (Screen.width > Screen.height) {
			// The radius is 15% of the shorter screen side, e.g. 1080x1920 gives 162 pixels.
			radius = Mathf.FloorToInt(Screen.height*VECTORLINE_RADIUS);
		} else {
			radius = Mathf.FloorToInt(Screen.width * VECTORLINE_RADIUS);
		}
		circle = new VectorLine (VECTORLINE_NAME, linePoints, uiColor, null, VECTORLINE_WIDTH);
		circle.MakeCircle(new Vector2(Screen.width / 2, Screen.height / 2), Vector3.zero, radius, linePoints.Length/2, VECTORLINE_INITIALROTATION, 0);
		
		// With drawStart at the last index the ring starts almost empty until progress arrives.
		lineProgress = linePoints.Length - 1;
		circle.drawEnd = linePoints.Length - 1;
		circle.drawStart = Mathf.FloorToInt(lineProgress);
		
		circle.Draw ();
	}
	
	void Update()
	{
		VectorLine.GetCamera ().camera.nearClipPlane = 1;
		VectorLine.GetCamera ().camera.farClipPlane = 100000;
		AdjustProgressUpdate ();
		circle.drawStart = Mathf.FloorToInt(lineProgress);
		circle.Draw();
	}
	
	void OnGUI()
	{
		GUI.color = uiColor;
		GUI.skin = skin;
		GUI.Label(new Rect(0,0, Screen.width, Screen.height), progressInPercent+"%", skin.GetStyle("downloadlabel"));
	}
	
	void OnDestroy()
	{
		NREventBus.Instance.OnDownloadProgressUpdate -= DownloadProgressUpdate;
		NREventBus.Instance.OnDownloadEnded -= Unload;
		NREventBus.Instance.OnNRDispose -= Unload;
	}

	public void Initialize(int size, Color color)
	{
		totalSize = size;
		uiColor = color;
	}

	private void DownloadProgressUpdate(int progress)
	{
		// The 100L makes the multiply a long, so large byte counts can't overflow int. For
		// example, 25,000,000 of 100,000,000 bytes gives 25%. Rounding up shows any partial
		// progress as at least 1%.
		progressInPercent = Mathf.CeilToInt(((float)(progress*100L) / (float)totalSize));
		progressInPercent = Mathf.Clamp(progressInPercent, 0, 100);
		
		// drawStart falls as the percentage rises: 25% gives 75, so points 75 to 99 are drawn, and
		// 100% gives 0, the full ring.
		lineProgress = 100 - progressInPercent;
		lineProgress = Mathf.Clamp(lineProgress, -1, 100);
	}
	
	private void AdjustProgressUpdate()
	{
	}
	
	private void Unload()
	{
		// The line's camera object goes too, but only this component is destroyed, not its
		// GameObject.
		if (VectorLine.GetCamera().gameObject != null) Destroy(VectorLine.GetCamera().gameObject);
		if (circle != null) VectorLine.Destroy(ref circle);
		Destroy (this);
	}
}
