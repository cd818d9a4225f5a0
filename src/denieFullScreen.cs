using UnityEngine;

/// <summary>
/// Only the top-left marker's active state decides whether this camera draws.
/// </summary>
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera used to convert the corner transforms into screen space
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Camera's viewport will be adjusted to match the top left corner at this transform
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Camera's viewport will be adjusted to match the bottom right corner at this transform
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Orthographic size for a full-height viewport; it is scaled by the viewport's height.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;
	

	
	void Start ()
	{
		mCam = GetComponent<Camera>();
		
		if (sourceCamera == null)
		sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
		
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
				// Screen y grows upward, so the bottom-right marker gives the bottom edge. Markers
				// at (200,400) and (600,100) on an 800x500 screen give x 0.25, y 0.2, width 0.5,
				// height 0.6.
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				// Scaling by the height fraction keeps the full-height scale: height 0.6 with
				// fullSize 1 gives 0.6.
				float orthSize = fullSize * rect.height;
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != orthSize) mCam.orthographicSize = orthSize;
				mCam.enabled = true;
			} else
			{
				mCam.enabled = false;
			}
		}
	}
}

public class DenieFullScreen : MonoBehaviour {
	public Vector2 resolution = new Vector2(800f, 500f);
	
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
