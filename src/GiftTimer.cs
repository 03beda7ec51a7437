/*
 * Counts down from 6 h 0 min, shows the count on this object's Text, and when it reaches zero
 * clears the PlayerPrefs "timer" flag and calls EnableGiftButton on the GameManager tagged
 * "manager". The hours and minutes fields are saved with a timestamp ("sysString") on pause and on
 * quit, and the timestamp is saved again at the end of Awake. Awake and resume subtract the whole
 * minutes elapsed since that timestamp, so the count keeps running while the app is closed.
 * StartCountDown steps the count down once per minute of game time by restarting itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GiftTimer : MonoBehaviour {
	
	DateTime currentDate;
	DateTime oldDate;

	int hours;
	int minutes;
	bool canStartTimer;

	/// <summary>
	/// Restarts the countdown at 6 h 0 min, which is 360 minutes. A count that is still waiting
	/// out the minute after it reached zero is stopped first, so only one count runs.
	/// </summary>
	public void StartTheTimer(){
		hours = 6;
		minutes = 0;
		PlayerPrefs.SetInt ("timer", 1);
		StopCoroutine ("StartCountDown");
		StartCoroutine ("StartCountDown");
	}
	void Awake () {
		hours = PlayerPrefs.GetInt ("hours", 6);
		minutes = PlayerPrefs.GetInt ("minutes", 0);

		long temp = 0;

		// On the first run no timestamp exists yet, so the current time is used and the elapsed
		// time comes out as zero.
		if (PlayerPrefs.GetInt ("firstPlay", 1) == 1) {
			temp = DateTime.Now.ToBinary ();
			PlayerPrefs.SetInt ("firstPlay", 0);
		} else {
			temp = Convert.ToInt64 (PlayerPrefs.GetString ("sysString"));
		}
		currentDate = System.DateTime.Now;
		DateTime oldDate = DateTime.FromBinary (temp);
		
		TimeSpan difference = currentDate.Subtract (oldDate);
		// The cast drops any fraction of a minute. For example, 2 h 30 min saved is 150, and 45.8
		// minutes elapsed gives 150 - 45 = 105, which the next lines split into 1 h 45 min.
		int remaining = hours * 60 + minutes - (int)difference.TotalMinutes;
		if (remaining < 0) {
			remaining = 0;
		}
		hours = remaining / 60;
		minutes = remaining % 60;

		if (hours < 0) {
			hours = 0;
		}
		if (minutes < 0) {
			minutes = 0;
		}
		if (hours == 0 && minutes == 0) {
			PlayerPrefs.SetInt ("timer", 0);
			GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().EnableGiftButton();
		}
		// Only a set "timer" flag starts the coroutine. Otherwise the gift button is enabled,
		// which covers a count that ran out while the app was closed.
		if (PlayerPrefs.GetInt ("timer", 0) == 0) {
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().EnableGiftButton();
		} else {
			StartCoroutine ("StartCountDown");
		}
               
		// Saving the time here means the next subtraction covers only the time after this point.
		PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary ().ToString ());


	}

	/// <summary>
	/// Shows the current value first and then lowers it by one minute, so 1 h 0 min shows "01 00"
	/// and becomes 0 h 59 min. Minutes get a leading "0" only when they are 9 or less, so 6 h 5 min
	/// shows "06 05".
	/// </summary>
	IEnumerator StartCountDown(){
		if (PlayerPrefs.GetInt ("timer", 0) == 1) {
			if (minutes <= 9) {
				if (minutes == 0) {
					if (hours == 0) {
						GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
						PlayerPrefs.SetInt ("timer", 0);
						GameObject.FindGameObjectWithTag ("manager").GetComponent<GameManager> ().EnableGiftButton ();
					} else {
						GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
						hours--;
						minutes = 59;
					}
				} else {
					GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
					minutes -= 1;
				}
			} else {
				GetComponent<Text> ().text = "0" + hours + " " + minutes;
				minutes -= 1;
			}
			double percent = 0.0;
			// rate is 1/60, so percent reaches 1 after about 60 seconds of scaled time, which
			// stops advancing while Time.timeScale is 0. The restart by name then returns at once
			// if "timer" is 0.
			float rate = 0.016666668f;
			while (percent < 1.0) {
				percent += Time.deltaTime * rate;
				yield return null;
			}
			StartCoroutine ("StartCountDown");
		}
      
	}

	/// <summary>
	/// Resume recomputes the count the same way Awake does, and a StartCountDown that is already
	/// running carries on with the new fields.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus == true) {
			PlayerPrefs.SetInt ("hours", hours);
			PlayerPrefs.SetInt ("minutes", minutes);

			PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary ().ToString ());
		} else {
			hours = PlayerPrefs.GetInt ("hours", 6);
			minutes = PlayerPrefs.GetInt ("minutes", 0);
			long temp = 0;
			
			if (PlayerPrefs.GetInt ("firstPlay", 1) == 1) {
				temp = DateTime.Now.ToBinary ();
				PlayerPrefs.SetInt ("firstPlay", 0);
			} else {
				temp = Convert.ToInt64 (PlayerPrefs.GetString ("sysString"));
			}
			currentDate = System.DateTime.Now;
			DateTime oldDate = DateTime.FromBinary (temp);
			
			TimeSpan difference = currentDate.Subtract (oldDate);
			int remaining = hours * 60 + minutes - (int)difference.TotalMinutes;
			if (remaining < 0) {
				remaining = 0;
			}
			hours = remaining / 60;
			minutes = remaining % 60;
			if (hours < 0) {
				hours = 0;
			}
			if (minutes < 0) {
				minutes = 0;
			}
			UpdateTimerTo ();
		} 
	}
	void OnApplicationQuit () {
		PlayerPrefs.SetInt ("hours", hours);
		PlayerPrefs.SetInt ("minutes", minutes);		
		PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary ().ToString ());
	}

	/// <summary>
	/// Runs one step of StartCountDown at once, with no wait or restart, so a resume shows the
	/// recomputed time immediately and also takes one minute off it.
	/// </summary>
	void UpdateTimerTo(){
		if (PlayerPrefs.GetInt ("timer", 0) == 1) {
			if (minutes <= 9) {
				if (minutes == 0) {
					if (hours == 0) {
						GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
						PlayerPrefs.SetInt ("timer", 0);
						GameObject.FindGameObjectWithTag ("manager").GetComponent<GameManager> ().EnableGiftButton ();
					} else {
						GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
						hours--;
						minutes = 59;
					}
				} else {
					GetComponent<Text> ().text = "0" + hours + " 0" + minutes;
					minutes--;
				}
			} else {
				GetComponent<Text> ().text = "0" + hours + " " + minutes;
				minutes--;
			}
		}
	}
}
