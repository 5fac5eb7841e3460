using UnityEngine;

/// <summary>
/// This script makes it possible for the cropped camera to show up at the correct place.
/// Attach it to a camera that is parented to a rotated plane.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source (presumably the main) camera used for rendering.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Set the top-left and bottom-right transforms when trying to crop the source camera to a smaller area.
	/// </summary>

	public Transform topLeft, bottomRight;

	/// <summary>
	/// Size of the cropped orthographic camera when it's at its full size (when both corners are set).
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's properties every frame.
	/// </summary>

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect is normalized 0..1 with screen y growing upward, so bottomRight gives
			// the bottom edge. Screen 1000x800, a=(100,600), b=(500,200) gives rect (0.1, 0.25,
			// 0.4, 0.5).
			Rect r = new Rect(a.x / Screen.width, b.y / Screen.height,
				(b.x - a.x) / Screen.width, (a.y - b.y) / Screen.height);
			// Orthographic size shrinks with the cropped height to keep content at the same scale;
			// half the screen height means half of fullSize.
			float size = fullSize * r.height;

			// Writes happen only on change so an unchanged camera isn't touched every frame.
			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
