/*
 * Tracks screen orientation on the main camera and works out what area of the world that camera
 * shows around a given object. The Instance property finds or attaches the CameraHelper on the
 * main camera. Awake and each Update derive the orientation from the camera's pixel size and raise
 * OnOrientationChanged when it differs from the previous frame. GetMainCameraDimensions reads
 * currentOrientation, so its perspective result depends on Update having run since the last screen
 * change.
 */
using UnityEngine;

public class CameraHelper : MonoBehaviour
{
    public delegate void OnOrientationChangedEvent();

    public event OnOrientationChangedEvent OnOrientationChanged;

    /// <summary>
    /// Raises the event only when at least one handler is subscribed; with none, it does nothing.
    /// </summary>
    public void OrientationChanged()
    {
        if (OnOrientationChanged != null)
            OnOrientationChanged();
    }

    static CameraHelper instance = null;
    /// <summary>
    /// Resolves the instance on first access: it reuses a CameraHelper already on the main camera
    /// or adds one, and later calls return the cached component.
    /// </summary>
    public static CameraHelper Instance
    {
        get
        {
            if (instance == null)
            {
                if (Camera.main.gameObject != null)
                {
                    if (Camera.main.GetComponent<CameraHelper>() != null)
                        instance = Camera.main.gameObject.GetComponent<CameraHelper>();
                    else
                        instance = Camera.main.gameObject.AddComponent<CameraHelper>();
                }
                else
                    DebugHelper.LogError("Camera Helper Error: Main Camera not found on scene");
            }
            return instance;
        }
    }

    /// <summary>
    /// Starts at the enum's default value, which is neither Portrait nor LandscapeLeft, so the
    /// first Update always raises OrientationChanged.
    /// </summary>
    private DeviceOrientation lastOrientation;

    public DeviceOrientation currentOrientation;

    void Awake()
    {
        // Orientation is judged only by whether the camera is taller than it is wide; any other
        // shape, including a square, counts as LandscapeLeft.
        if (Camera.main.pixelHeight > Camera.main.pixelWidth)
            currentOrientation = DeviceOrientation.Portrait;
        else
            currentOrientation = DeviceOrientation.LandscapeLeft;
    }

    void Update()
    {
        if (Camera.main.pixelHeight > Camera.main.pixelWidth)
            currentOrientation = DeviceOrientation.Portrait;
        else
            currentOrientation = DeviceOrientation.LandscapeLeft;

        if (currentOrientation != lastOrientation)
        {
            lastOrientation = currentOrientation;
            OrientationChanged();
        }
    }

    private ObjectDimensions cameraDimensions = null;

    /// <summary>
    /// Returns a new ObjectDimensions on each call, holding the camera's visible bounds at the
    /// object's depth; if there is no main camera, the returned object is left unfilled.
    /// </summary>
    public ObjectDimensions GetMainCameraDimensions(GameObject obj)
    {
        cameraDimensions = new ObjectDimensions();

        Camera main = Camera.main;

        if (main != null)
        {
            if (main.isOrthoGraphic)
            {
                cameraDimensions.ScreenWidth = main.pixelWidth;
                cameraDimensions.ScreenHeight = main.pixelHeight;
                // The orthographic case projects the screen's corners and edge midpoints into
                // world space, passing the object's z as the depth for each point.
                cameraDimensions.TopLeft = main.ScreenToWorldPoint(new Vector3(0, cameraDimensions.ScreenHeight, obj.transform.position.z ));
                cameraDimensions.MiddleTop = main.ScreenToWorldPoint(new Vector3(cameraDimensions.ScreenWidth/2, cameraDimensions.ScreenHeight, obj.transform.position.z ));

                cameraDimensions.TopRight = main.ScreenToWorldPoint(new Vector3(cameraDimensions.ScreenWidth, cameraDimensions.ScreenHeight, obj.transform.position.z ));
                cameraDimensions.MiddleRight = main.ScreenToWorldPoint(new Vector3(cameraDimensions.ScreenWidth, cameraDimensions.ScreenHeight / 2, obj.transform.position.z ));

                cameraDimensions.BottomRight = main.ScreenToWorldPoint(new Vector3(cameraDimensions.ScreenWidth, 0, obj.transform.position.z ));
                cameraDimensions.MiddleBottom = main.ScreenToWorldPoint(new Vector3(cameraDimensions.ScreenWidth/2, 0, obj.transform.position.z));
                cameraDimensions.BottomLeft = main.ScreenToWorldPoint(new Vector3(0, 0, obj.transform.position.z));

                cameraDimensions.MiddleLeft = main.ScreenToWorldPoint(new Vector3(0, cameraDimensions.ScreenHeight / 2, obj.transform.position.z));

                // Width and height come from the projected corners; for example, a TopRight.x of 5
                // and a TopLeft.x of -5 give a WorldWidth of 10.
                cameraDimensions.WorldWidth = cameraDimensions.TopRight.x - cameraDimensions.TopLeft.x;
                cameraDimensions.WorldHeight = cameraDimensions.TopRight.y - cameraDimensions.BottomRight.y;
            }
            else
            {
                float dist = Vector3.Distance(obj.transform.position, main.transform.position);
                dist = Mathf.Abs(dist);

                // Computes the frustum height at the object's distance: with a distance of 10 and
                // a 60° field of view, tan(30°) ≈ 0.577 gives a height of about 11.55, and a 16:9
                // aspect then gives a width of about 20.53.
                cameraDimensions.WorldHeight = 2 * dist * Mathf.Tan(main.fieldOfView * 0.5f * Mathf.Deg2Rad);
                cameraDimensions.WorldWidth = cameraDimensions.WorldHeight * main.aspect;

                float worldHeight = cameraDimensions.WorldHeight;
                float worldWidth = cameraDimensions.WorldWidth;

                // In portrait, width and height are swapped after the frustum maths only when the
                // camera's aspect is still landscape; a portrait aspect already gives both.
                if (currentOrientation == DeviceOrientation.Portrait && main.aspect > 1)
                {
                    cameraDimensions.WorldHeight = worldWidth;
                    cameraDimensions.WorldWidth = worldHeight;
                }

                // Center is set only in the perspective branch; the bounds are laid out around the
                // object's position in the x-y plane at its z, not along the camera's view
                // direction.
                cameraDimensions.Center = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);

                cameraDimensions.TopLeft = new Vector3(obj.transform.position.x - (cameraDimensions.WorldWidth / 2), obj.transform.position.y + (cameraDimensions.WorldHeight / 2), obj.transform.position.z);
                cameraDimensions.MiddleTop = new Vector3(obj.transform.position.x, obj.transform.position.y + (cameraDimensions.WorldHeight / 2), obj.transform.position.z);

                cameraDimensions.TopRight = new Vector3(obj.transform.position.x + (cameraDimensions.WorldWidth / 2), obj.transform.position.y + (cameraDimensions.WorldHeight / 2), obj.transform.position.z);
                cameraDimensions.MiddleRight = new Vector3(obj.transform.position.x + (cameraDimensions.WorldWidth / 2), obj.transform.position.y, obj.transform.position.z);

                cameraDimensions.BottomRight = new Vector3(obj.transform.position.x + (cameraDimensions.WorldWidth / 2), obj.transform.position.y - (cameraDimensions.WorldHeight / 2), obj.transform.position.z);
                cameraDimensions.MiddleBottom = new Vector3(obj.transform.position.x, obj.transform.position.y - (cameraDimensions.WorldHeight / 2), obj.transform.position.z);
                cameraDimensions.BottomLeft = new Vector3(obj.transform.position.x - (cameraDimensions.WorldWidth / 2), obj.transform.position.y - (cameraDimensions.WorldHeight / 2), obj.transform.position.z);

                cameraDimensions.MiddleLeft = new Vector3(obj.transform.position.x - (cameraDimensions.WorldWidth / 2), obj.transform.position.y, obj.transform.position.z);
            }

        }
        else
            DebugHelper.LogError("CameraHelper: No Main Camera found");

        return cameraDimensions;
    }
}
