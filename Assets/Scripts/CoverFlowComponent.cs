/*
 * Lays out photos in a cover-flow row and slides them along a fixed set of node slots as the user
 * drags. Initialize builds 2n-1 nodes for n photos and places the photos on the first n, so the
 * last photo starts in the middle slot. The CoverFlowController's touch events set the drag
 * direction and speed. Update moves each photo toward its assigned node and, while a drag is under
 * way, moves each photo that has arrived on by one node. OnGUI finds the photo in the middle node,
 * lays an invisible button over it to open full screen, and draws its title once it has settled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoverFlowComponent : MonoBehaviour {
    private const float MIN_DISTANCE_TO_DRAG = 0.5f;

    private const float BACK_KEY_COOLDOWN = 0.5f;

    public float COVER_FLOW_SIDE_OFFSET = 3f;
	public float COVER_FLOW_BACK_OFFSET = 3f;
	public float COVER_FLOW_ROTATION_OFFSET = 15f;

	public GUISkin skin;

    #region Elements in the Cover Flow
    public CoverFlowController controller;
    public GameObject background;
    public GameObject photoTemplate;
    public GameObject nodeTemplate;
    #endregion

    #region Inputs for photos and their texts
    public Texture2D backgroundPhoto;
    public Texture2D[] listOfPhotos;
    public string[] photosTimelineTexts;
    public string[] photosTitles;
    public string[] photosDescriptions;
    #endregion

    public int startIndex;
    public float speed;
	#region Internal List
	public List<GameObject> nodes;
    public List<GameObject> photos;

    public List<int> currentNodeIndex;
    public DragDirection currentDragDirection;
    public DragDirection lastDragDirection;
    #endregion

    #region Movement Controls
	private bool isMoving = false;
    /// <summary>
    /// Set once the edge photo has no node left in the drag direction; it then holds every later
    /// photo in place until the direction changes.
    /// </summary>
    private bool noMoreNodes = false;
    private Vector3 dragPosition;
    private Vector3 lastDragPosition;
	#endregion

    /// <summary>
    /// Cleared once a drag passes MIN_DISTANCE_TO_DRAG. OnGUI opens the focused photo only while
    /// this is true, and touch, release and selection set it back.
    /// </summary>
    bool isSelectingPhoto = true;

    #region Photo in full screen
    private bool inFullScreenMode = false;
    private GameObject photoInFullScreen = null;
    #endregion

    #region Photo in Focus
    private GameObject photoInFocus = null;
    private Rect photoInFocusRect;
    #endregion

    private float backButtonPressedTime;
	private bool backButtonReady = true;

    private bool showPhotoTitle;
    private string photoTitle;
    private string photoDescription;

    public enum DragDirection
    {
        HorizontalLeft,
        HorizontalRight
    }

    private bool isInitialized;

    #region API
    /// <summary>
    /// Must run before Update does any layout, since nodes and photos exist only after it. The
    /// background texture is swapped only when one is given.
    /// </summary>
    public void Initialize(){
        if (backgroundPhoto != null)
        {
            background.renderer.material.mainTexture = backgroundPhoto;
        }
		CreateNodes(listOfPhotos.Length);
		CreatePhotos(listOfPhotos.Length);
		this.isInitialized = true;
	}
	#endregion


	void Awake ()
	{
		controller.OnInitialTouch += new CoverFlowController.OnInitialTouchEvent(OnInitialTouch);
		controller.OnDrag += new CoverFlowController.OnDragEvent(OnDrag);
		controller.OnRelease += new CoverFlowController.OnReleaseEvent(OnRelease);
		controller.OnSelection += new CoverFlowController.OnSelectionEvent(OnSelected);

        skin = NRGUISkinManager.skin;
	}

    void Start() {

	}
	
	void Update ()
	{
        if (isInitialized)
        {
            #region position of photos

            for (int i = 0; i < photos.Count; i++)
            {
                // MoveTowards steps at most speed units per frame and lands exactly on the node,
                // which CheckForPhotoInFocus relies on. Lerp takes speed as a fraction clamped to
                // 0..1.
                photos[i].transform.position = Vector3.MoveTowards(photos[i].transform.position, nodes[currentNodeIndex[i]].transform.position, speed);
                photos[i].transform.rotation = Quaternion.Lerp(photos[i].transform.rotation, nodes[currentNodeIndex[i]].transform.rotation, speed);
            }
            #endregion

            if (isMoving)
            {
                // Photos sit in increasing node order, so a left drag checks from the lowest node
                // up. If photo 0 is already at node 0, GetNextNodeIndex sets noMoreNodes before
                // any other photo moves, and the whole row stops together. A right drag walks
                // backwards for the same reason at the last node.
                if (currentDragDirection == DragDirection.HorizontalLeft)
                {
                    for (int i = 0; i < photos.Count; i++)
                    {
                        if (Vector3.Distance(photos[i].transform.position, nodes[currentNodeIndex[i]].transform.position) < 0.01f)
                        {
                            currentNodeIndex[i] = GetNextNodeIndex(i);
                        }
                    }                    
                }
                else if (currentDragDirection == DragDirection.HorizontalRight)
                {
                    for (int i = photos.Count - 1; i >= 0; i--)
                    {
                        if (Vector3.Distance(photos[i].transform.position, nodes[currentNodeIndex[i]].transform.position) < 0.01f)
                        {
                            currentNodeIndex[i] = GetNextNodeIndex(i);
                        }
                    }
                }
            }

            ChangeTimelineProperties();
        }

        // Escape quits only while backButtonReady is true; the check below re-arms it 0.5 s after
        // backButtonPressedTime.
        if (Input.GetKeyUp(KeyCode.Escape) && backButtonReady)
        {
            Application.Quit();
        }
        if (!backButtonReady && (Time.time > backButtonPressedTime + BACK_KEY_COOLDOWN))
        {
            backButtonReady = true;
            backButtonPressedTime = 0f;
        }
	}

    void OnGUI()
    {
        GUI.skin = skin;
        GUI.depth = 10;

        CheckForPhotoInFocus();

        if (!inFullScreenMode)
        {
            // Invisible button over the focused photo; it opens full screen only when the touch
            // was not a drag.
            if (GUI.Button(photoInFocusRect, string.Empty) && isSelectingPhoto)
            {
                if (photoInFocus != null)
                {
                    ShowPhotoInFullScreen(photoInFocus);
                }
            }
        }
        else
        {
            if (GUI.Button(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty))
            {
                if (photoInFocus != null)
                {
                    photoInFocus.GetComponent<PhotoComponent>().ToggleFullScreenPhotoMode();
                }
            }
        }
        if (!inFullScreenMode)
        {
            if (showPhotoTitle == true)
            {
                // The title box fills the bottom quarter of the focused photo's screen rectangle,
                // with the label in its top strip.
                GUI.Box(new Rect(photoInFocusRect.x,
                    photoInFocusRect.y + photoInFocusRect.height * 0.75f,
                    photoInFocusRect.width,
                    photoInFocusRect.height * 0.25f),
                    string.Empty,
                    skin.GetStyle("descriptionbox"));

                GUI.Label(new Rect(photoInFocusRect.x + photoInFocusRect.x * 0.01f,
                    photoInFocusRect.y + photoInFocusRect.height * 0.75f,
                    photoInFocusRect.width,
                    photoInFocusRect.height * 0.05f),
                    photoTitle,
                    skin.GetStyle("description"));
            }
        }
    }

	void OnDestroy ()
	{
		controller.OnInitialTouch -= new CoverFlowController.OnInitialTouchEvent(OnInitialTouch);
		controller.OnDrag -= new CoverFlowController.OnDragEvent(OnDrag);
		controller.OnRelease -= new CoverFlowController.OnReleaseEvent(OnRelease);
		controller.OnSelection -= new CoverFlowController.OnSelectionEvent(OnSelected);
	}
	
	void CreateNodes ( int size  ){
		// For n photos, i runs from -(n-1) to n-1, giving 2n-1 nodes with the middle one at i = 0.
		// For n = 3 there are five nodes at x = -2, -1, 0, 1, 2 times the side offset. Each is
		// pushed back by |i| times the back offset, turned by minus, zero or plus the rotation
		// offset, and named Node0 to Node4.
		int centerIndex = size - 1;
		nodes = new List<GameObject>();
		for (int i = -centerIndex; i < size; i++)
		{
			Vector3 objPosition = new Vector3(i * COVER_FLOW_SIDE_OFFSET, 0f, Mathf.Abs( i * COVER_FLOW_BACK_OFFSET));
			float rotationOffset = COVER_FLOW_ROTATION_OFFSET;
			if (i < 0)
			{
				rotationOffset = -COVER_FLOW_ROTATION_OFFSET;
			}
			else if (i == 0)
			{
				rotationOffset = 0f;
			}
            Vector3 rotation = new Vector3(0f,
                                        Mathf.Clamp(rotationOffset, -90f, 90f),
                                        0f);
			GameObject node = Instantiate(nodeTemplate, 
                objPosition, 
                Quaternion.Euler(this.transform.rotation.eulerAngles + rotation)) as GameObject;
			node.name = "Node" + (centerIndex + i);
			node.transform.parent = this.transform;
			nodes.Add(node);
		}
	}
	
	void CreatePhotos ( int size  ){

		// With size equal to the photo count, nodeStartIndex is 0, so the photos fill nodes 0 to
		// n-1 and the last one sits in the middle node n-1. For n = 3 the photos take nodes 0, 1
		// and 2, and photo 2 is in focus. The three text arrays need at least as many entries as
		// listOfPhotos.
		startIndex = listOfPhotos.Length - 1;
		int nodeStartIndex = size -1 - startIndex;
		photos = new List<GameObject>();
		currentNodeIndex = new List<int>();
		for (int i = 0; i < listOfPhotos.Length; i++)
		{
			GameObject photo = Instantiate(photoTemplate,nodes[nodeStartIndex + i].transform.position, Quaternion.identity) as GameObject;
			photo.name = "Photo " + i;
			photo.GetComponent<PhotoComponent>().SetTexture(listOfPhotos[i]);
            photo.GetComponent<PhotoComponent>().photoTitle = photosTitles[i];
            photo.GetComponent<PhotoComponent>().description = photosDescriptions[i];
            photo.transform.parent = this.transform;
            photo.GetComponentInChildren<GUIText>().text = photosTimelineTexts[i];
			photos.Add(photo);
			currentNodeIndex.Add(nodeStartIndex + i);
		}
		ChangeTimelineProperties();
	}

    void BringPhotoToMiddle(int index)
    { 
        
    }

    void ShowPhotoInFullScreen(GameObject photo)
    {
        inFullScreenMode = true;
        photoInFullScreen = photo;
        photo.GetComponent<PhotoComponent>().ShowFullScreen();
        // Disables the controller's collider until FullScreenClosed re-enables it; OnDrag also
        // ignores input in this mode.
        controller.GetComponent<BoxCollider>().enabled = false;
    }

    #region Movement Calls
    void OnInitialTouch(Vector3 initialTouchPosition)
	{
        isSelectingPhoto = true;
	}

	void OnDrag(Vector3 dragPosition)
	{
        if (!inFullScreenMode)
        {
            this.dragPosition = dragPosition;
            GetCurrentDragDirection(lastDragPosition, dragPosition);

            // After a release lastDragPosition is zero, so the first drag event only records a
            // start point and measures a distance of 0.
            if (lastDragPosition == Vector3.zero)
            {
                lastDragPosition = dragPosition;
            }

            float distance = Vector3.Distance(lastDragPosition, dragPosition);

            // Moves begin only past 0.5 units, and speed scales with the step: a 1.0 unit step
            // gives a speed of 0.6 per frame. Below the threshold, photos finish their current
            // step and then stop advancing.
            if (distance > MIN_DISTANCE_TO_DRAG)
            {
                isSelectingPhoto = false;
                speed = distance * 0.6f;
                lastDragPosition = dragPosition;
                isMoving = true;
            }
            else
            {
                isMoving = false;
            }
        }        
	}
	
	void OnRelease()
	{
		lastDragPosition = Vector3.zero;
		isMoving = false;
        isSelectingPhoto = true;
	}

	void OnSelected(GameObject objectSelected)
	{
		isSelectingPhoto = true;
	}
#endregion
    
	public void FullScreenClosed()
	{
		controller.GetComponent<BoxCollider>().enabled = true;
		inFullScreenMode = false;
	}

	void GetCurrentDragDirection(Vector3 initialPosition, Vector3 currentPosition){
		if (initialPosition.x > currentPosition.x){
			currentDragDirection = DragDirection.HorizontalLeft;
		}
		else {
			currentDragDirection = DragDirection.HorizontalRight;
		}
		
		if (currentDragDirection != lastDragDirection){
			DragDirectionChanged();
		}
	}

	void DragDirectionChanged ()
	{
		lastDragDirection = currentDragDirection;
		noMoreNodes = false;
	}
	
	/// <summary>
	/// Returns the photo's current index when noMoreNodes is set or the photo is at the end in the
	/// drag direction, and otherwise the node one further left or right. Reaching the end sets
	/// noMoreNodes for the remaining photos.
	/// </summary>
	int GetNextNodeIndex(int photo){
		int index = currentNodeIndex[photo];
		if (!noMoreNodes)
		{
			if (currentDragDirection == DragDirection.HorizontalLeft)
			{			
				if(currentNodeIndex[photo] > 0)
				{
					index = currentNodeIndex[photo] - 1;
				}
				else
				{
					noMoreNodes = true;
				}
			}
			else if (currentDragDirection == DragDirection.HorizontalRight)
			{
				if(currentNodeIndex[photo] < nodes.Count - 1)
				{
					index = currentNodeIndex[photo] + 1;
				}
				else
				{
					noMoreNodes = true;
				}
			}
		}
		return index;
	}

	void ChangeTimelineProperties ()
	{
		for (int i = 0; i < photos.Count; i++) {
			// Fades the timeline text by distance from the middle node: 1.0 at the middle, 0.6 one
			// node away, 0.2 two away and -0.2 three away. Full-screen mode hides all the texts.
			int middleIndex = (nodes.Count - 1) / 2;
			int nodesFromMiddle = (middleIndex) - currentNodeIndex[i];
			float alpha = 1.0f - Mathf.Abs(nodesFromMiddle) * 0.4f;
            if (inFullScreenMode)
            {
                alpha = 0f;
            }
            photos[i].GetComponent<PhotoComponent>().timelineGUIText.alpha = alpha;
		}
	}

    void CheckForPhotoInFocus()
    {
        for (int i = 0; i < this.photos.Count; i++)
        {
            // The middle node is (2n-2)/2 = n-1. If no photo is there, photoInFocus keeps its
            // previous value.
            if (this.currentNodeIndex[i] == (this.nodes.Count - 1) / 2)
            {
                this.photoInFocus = photos[i];
                this.photoTitle = this.photoInFocus.GetComponent<PhotoComponent>().photoTitle;
            }
        }
        if (photoInFocus == null)
        {
            showPhotoTitle = false;
            return;
        }
        ObjectDimensions dimensions = GameObjectHelper.GetDimensions(photoInFocus);
        // Screen y is measured from the bottom while GUI rectangles measure from the top, hence
        // Screen.height minus y.
        Vector2 photoInFocusRectUpper = Camera.main.WorldToScreenPoint(dimensions.TopLeft);   
        this.photoInFocusRect = new Rect(photoInFocusRectUpper.x,
            Screen.height - photoInFocusRectUpper.y,
            dimensions.ScreenWidth,
            dimensions.ScreenHeight);
        photoInFocus.GetComponent<PhotoComponent>().photoInFocusRect = photoInFocusRect;
        // The middle node sits at the world origin, so the title shows only once the focused photo
        // has exactly reached it.
        if (photoInFocus != null && photoInFocus.transform.position == Vector3.zero)
        {
            showPhotoTitle = true;
        }
        else
        {
            showPhotoTitle = false;
        }
    }
}
