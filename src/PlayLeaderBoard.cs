using UnityEngine;
using System;

//this class signs in to the leaderboard service, shows the board and reports new bests
public class PlayLeaderBoard : MonoBehaviour {

	void Start()
	{
		SignIn(null);
	}

	// Runs afterSignIn once the player is signed in.
	void SignIn(Action afterSignIn)
	{
		Social.localUser.Authenticate(success => {
			if(success && afterSignIn != null) afterSignIn();
		});
	}

	public void TryToShowLeaderboard()
	{
		if(Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			SignIn(Social.ShowLeaderboardUI);
		}
	}

	public void TryToSubmitScore(int score)
	{
		Social.ReportScore(score, GameManager.LEADERBOARD_ID, success => {});
	}
}
