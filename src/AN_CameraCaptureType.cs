using UnityEngine;

/// <summary>
/// Android native MediaPicker type.
/// </summary>
public enum AN_CameraCaptureType
{
	/// <summary>
	/// Thumbnail preview picture from the camera
	/// </summary>
	Thumbnail,

	/// <summary>
	/// Captures the photo on /sdcard/DCIM/NATIVE_GALLERY/AN_NativeGallery.jpg
	/// </summary>
	FullSizePhoto
}
