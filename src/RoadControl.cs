using UnityEngine;
using System.Collections;

//this class runs the cars (the road's children) across the road, back and forth
public class RoadControl : MonoBehaviour {

	public float carSpeed = 4f;
	public float halfWidth = 6f;

	public void SetCarsRunning()
	{
		StopCoroutine("RunCars");
		StartCoroutine("RunCars");
	}

	// Deactivating the road stops this, and GameManager starts it again when it places the road.
	IEnumerator RunCars()
	{
		while(true)
		{
			int number = 0;
			foreach(Transform car in transform)
			{
				// Cars drive on alternate sides, each turning back at the edge of the road.
				Vector3 place = car.localPosition;
				float direction = number % 2 == 0 ? 1f : -1f;
				if(car.localRotation.eulerAngles.y > 90f) direction = -direction;
				place.x += direction * carSpeed * Time.deltaTime;
				if(place.x > halfWidth || place.x < -halfWidth)
				{
					place.x = place.x > 0 ? halfWidth : -halfWidth;
					car.localRotation = car.localRotation * Quaternion.Euler(0, 180, 0);
				}
				car.localPosition = place;
				number++;
			}
			yield return null;
		}
	}
}
