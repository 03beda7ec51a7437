// Stand-in for the EasyTouch touch-input plug-in, written from the calls that the scripts make:
// the static gesture events the scripts subscribe to, raised by the host part (the example turns
// the typed lines "tap" and "swipe left|right" into them), and the Gesture they receive.
using System;
using UnityEngine;

public class Gesture
{
	public bool isHoverReservedArea;
	public Vector2 position;
	public Vector2 swipeVector;

	public Vector3 GetTouchToWordlPoint(float z, bool worldZ) { return new Vector3(position.x, position.y, z); }

	// Degrees, from the swipe's x and y: a swipe to the right is 0, to the left 180.
	public float GetSwipeOrDragAngle() { return (float)(Math.Atan2(swipeVector.y, swipeVector.x) * 180.0 / Math.PI); }
}

public static class EasyTouch
{
	public delegate void GestureHandler(Gesture gesture);

	public static event GestureHandler On_SimpleTap;
	public static event GestureHandler On_SwipeStart;
	public static event GestureHandler On_Swipe;
	public static event GestureHandler On_SwipeEnd;

	internal static void Reset() { On_SimpleTap = On_SwipeStart = On_Swipe = On_SwipeEnd = null; }

	public static void Tap(Vector2 position)
	{
		if (On_SimpleTap != null) On_SimpleTap(new Gesture { position = position });
	}

	// A swipe from a point by the given vector: start, move, end.
	public static void Swipe(Vector2 from, Vector2 vector)
	{
		Gesture gesture = new Gesture { position = from, swipeVector = vector };
		if (On_SwipeStart != null) On_SwipeStart(gesture);
		gesture.position = new Vector2(from.x + vector.x, from.y + vector.y);
		if (On_Swipe != null) On_Swipe(gesture);
		if (On_SwipeEnd != null) On_SwipeEnd(gesture);
	}
}
