/*
 * Checks the hasAds preference on Awake, taking 1 when unset.
 */
using UnityEngine;


public class AdmobScript : MonoBehaviour {
	
	void Awake() 
	{
		if(PlayerPrefs.GetInt("hasAds",1)==1)
		{
		}
	}
}
