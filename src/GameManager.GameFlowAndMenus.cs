/*
 * Runs the flow from the start screen and the lose screen back into a running game, and slides
 * menu panels in and out. StartGame and RestartGame launch coroutines that cover the screen with a
 * faded overlay, reset the world behind it, re-enable the player, start the vehicle sound for the
 * chosen character, then fade the overlay away. Each menu item has an in method and an Out method,
 * and the pair must use matching anchored positions. The shared fields i and rate time the waits
 * in both start coroutines, so each wait sets i back to 0 when it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour {


	/// <summary>
	/// True when number has no remainder after dividing by 2, including 0 and negative even values
	/// such as -4.
	/// </summary>
	bool IsEven(int number){

		if(number % 2 == 0){

			return true;
		}

		return false;
	}



	/// <summary>
	/// Turns off the root's MeshCollider, or its BoxCollider when it has no MeshCollider, then the
	/// MeshCollider on each direct child. Grandchildren are not visited.
	/// </summary>
	public void DisableMeshCollidersOnObject(GameObject father){
		
		if(father.GetComponent<MeshCollider>() != null){

			father.GetComponent<MeshCollider>().enabled = false;
		}else{

			father.GetComponent<BoxCollider>().enabled = false;
		}

		foreach (Transform child in father.transform) {

			child.GetComponent<MeshCollider>().enabled = false;
		}
			
	}


	/// <summary>
	/// Turns the same colliders back on: the root's MeshCollider, or its BoxCollider when it has
	/// none, then each direct child's MeshCollider.
	/// </summary>
	public void EnableMeshCollidersOnObject(GameObject father){
		
		if(father.GetComponent<MeshCollider>() != null){

			father.GetComponent<MeshCollider>().enabled = true;
		}else{

			father.GetComponent<BoxCollider>().enabled = true;
		}
		foreach (Transform child in father.transform) {
			
			child.GetComponent<MeshCollider>().enabled = true;
		}
		
	}



	/// <summary>
	/// Swaps the outer lanes of a 3-lane by 25-row map. Lane i is written to lane 2 - i, so lane 0
	/// becomes 2, lane 1 stays 1 and lane 2 becomes 0. The input must be at least 3 by 25.
	/// </summary>
	int[,] MirrorMap(int[,] mapToBeMirrored){

		int[,] newMap = new int[3,25];
		int mirroredLane = 2;

		for(int j = 0; j < 25; j++){

			for(int i = 0; i < 3; i++){

				newMap[mirroredLane,j] = mapToBeMirrored[i,j];

				// Counts down 2, 1, 0 as i counts up 0, 1, 2. It is reset below for each row.
				mirroredLane = mirroredLane - 1;
			}

			mirroredLane = 2;
		}

		return newMap;
	}



	/// <summary>
	/// Reverses the row order of a 3 by 25 map. Row j lands in row 24 - j, so row 0 becomes 24 and
	/// row 24 becomes 0. Lanes are left as they are.
	/// </summary>
	int[,] ReverseMap(int[,] mapToBeReversed){

		int[,] newMap = new int[3,25];
		int reversedRow = 24;

		for(int j = 0; j < 25; j++){

			for(int i = 0; i < 3; i++){

				newMap[i,reversedRow] = mapToBeReversed[i,j];

			}

			reversedRow = reversedRow - 1;
			
		}

		return newMap;
	}



	/// <summary>
	/// Zeroes every cell of the 3 by 200 obstacle grid.
	/// </summary>
	void ClearMapForObstacles(){

		for(int i = 0; i < 3; i++){

			for (int j = 0; j < 200; j++){

				MapGridForObstacles[i,j] = 0;
			}
		}
	}


	/// <summary>
	/// Starting the coroutine by its string name lets it be stopped by that same name.
	/// </summary>
	public void StartGame(){

		StartCoroutine("SetNewGame");

	}



	/// <summary>
	/// While the overlay fades in, it waits about 0.5 s (rate 2 per second until i reaches 1).
	/// Behind the full overlay it moves the camera, removes the lose-menu buttons and starts play.
	/// It then waits about 0.35 s (1 / 2.857143) while the overlay fades out, and finally hides the
	/// overlay.
	/// </summary>
	IEnumerator SetNewGame(){

		// Map rendering starts first, so it runs while the screen is being covered.
		StartCoroutine("RenderFirstMap");
		gui_fader.SetActive(true);
		StartCoroutine(FadeInGUI(gui_fader.transform, 0.35f));
		
		rate = 2.0f; 
		
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}

		// Resets the shared timer so the second wait below starts from 0.
		i = 0.0f;

		Camera.main.transform.position = new Vector3(6f, 25f, -7f);

		StartCoroutine(FadeOutGUI(gui_fader.transform, 0.35f));
		SetLoseMenuItemPlayOut();
		SetLoseMenuItemOptionsOut();
		SetLoseMenuItemLeaderboardOut();

		SetShowDisplay();
		SetCanPlay();

		currentCharacter.GetComponent<PlayerController>().SetGameRunning();

		TutorialHand.SetActive(true);

		// Picks the looping sound for the chosen character id. Ids 2 and 25 share one sound, and
		// ids without a case get none. SetRestartGame repeats this table, and SetCollisionEffect
		// stops every sound in it.
		if(currentCharacterInUse == 2 || currentCharacterInUse == 25){

			steamIndustrialSound.Play();
		}

		if(currentCharacterInUse == 7){
			
			sailBoatSound.Play();
		}

		if(currentCharacterInUse == 12){
			
			smilerSound.Play();
		}

		if(currentCharacterInUse == 22){
			
			maglevSound.Play();
		}

		if(currentCharacterInUse == 23){
			
			turboTrainSound.Play();
		}

		if(currentCharacterInUse == 10){
			
			TGVSound.Play();
		}

		if(currentCharacterInUse == 26){
			
			tomorrowCycleSound.Play();
		}


		if(currentCharacterInUse == 28){
			
			halloweenSound.Play();
		}

		// Matches the 0.35 s fade-out started above, so the overlay is deactivated only after it
		// has gone transparent.
		rate = 2.857143f; 

		while(i < 1)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}

		i = 0.0f;

		gui_fader.SetActive(false);
	}



	/// <summary>
	/// Lowers the image alpha from 1 by deltaTime / time each frame, so the fade lasts about time
	/// seconds. The RGB stays at one fixed colour.
	/// </summary>
	IEnumerator FadeOutGUI(Transform thisTransform, float time)
	{
		double i = 1.0;
		double rate = 1.0 / time;
		
		while(i > 0)
		{
			i -= Time.deltaTime * rate;
			thisTransform.GetComponent<Image>().color = new Color (1, 0.8235f, 0.1764f, (float)i);
			yield return 0;
		}
	}



	/// <summary>
	/// Raises the alpha from 0 at the same rate, so the fade lasts about time seconds.
	/// </summary>
	IEnumerator FadeInGUI(Transform thisTransform, float time)
	{
		double i = 0.0;
		double rate = 1.0/time;
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			thisTransform.GetComponent<Image>().color = new Color (1, 0.8235f, 0.1764f, (float)i);
			yield return 0;
		}
	}



	void SetCanPlay(){

		
		currentCharacter.GetComponent<PlayerController>().enabled = true;
	}


	/// <summary>
	/// Slides item 1 in from x = -400. It stops at x = -75 when a rewarded video is available,
	/// which leaves x = 75 for item 2, and at centre x = 0 when none is available.
	/// </summary>
	public void SetLoseMenuItem1(){

		if(AdColony.IsVideoAvailable(VideoToCoinReal.zoneId)){

			StartCoroutine(MoveObject(MenuItem1.GetComponent<RectTransform>(), new Vector2(-400f, 120f), new Vector2(-75f, 120f), 0.2f));

		}else{

			StartCoroutine(MoveObject(MenuItem1.GetComponent<RectTransform>(), new Vector2(-400f, 120f), new Vector2(0f, 120f), 0.2f));
		}




		// A distance above the stored best is submitted to the leaderboard, saved as the new best,
		// and shown highlighted with the new-record marker.
		if(totalDistance > PlayerPrefs.GetInt("score", 0)){



			GameObject.FindGameObjectWithTag("aux").GetComponent<PlayLeaderBoard>().TryToSubmitScore(totalDistance);

			
			PlayerPrefs.SetInt("score", totalDistance);

			GameObject.FindGameObjectWithTag("bestscore").GetComponent<Text>().text = "BEST\n" + PlayerPrefs.GetInt("score", 0);

			GameObject.FindGameObjectWithTag("bestscore").GetComponent<Text>().color = new Color(251.0f/255.0f, 1, 0, 1);

			newRecord.SetActive(true);
		}

		StartCoroutine(MoveObject(DisplayBestDistance.GetComponent<RectTransform>(), new Vector2(0f, -575f), new Vector2(0f, -225f), 0.2f));


	}



	/// <summary>
	/// Item 2 only appears when a video is available. Otherwise it stays off-screen at x = 400, and
	/// item 1 sits centred instead.
	/// </summary>
	public void SetLoseMenuItem2(){

		if(AdColony.IsVideoAvailable(VideoToCoinReal.zoneId)){



			StartCoroutine(MoveObject(MenuItem2.GetComponent<RectTransform>(), new Vector2(400f, 120f), new Vector2(75f, 120f), 0.2f));
			
		}else{
			
		}
	}




	/// <summary>
	/// Item 3 is centred when the youtube flag is 1. Otherwise it stops at x = -75 to share its row
	/// with item 4 at x = 75.
	/// </summary>
	public void SetLoseMenuItem3(){

		if(PlayerPrefs.GetInt("youtube", 0) == 1){
			
			StartCoroutine(MoveObject(MenuItem3.GetComponent<RectTransform>(), new Vector2(-400f, -30f), new Vector2(0f, -30f), 0.2f));
			
		}else{
			
			StartCoroutine(MoveObject(MenuItem3.GetComponent<RectTransform>(), new Vector2(-400f, -30f), new Vector2(-75f, -30f), 0.2f));
		}

	}




	/// <summary>
	/// Shows the first social prompt whose flag is still 0, in the order facebook, twitter,
	/// youtube. Its icon is enabled, the other two icons are disabled and the label is set to
	/// match. When no flag is 0, item 4 does not move.
	/// </summary>
	public void SetLoseMenuItem4(){

		if(PlayerPrefs.GetInt("facebook", 0) == 0){

			facebook_button.GetComponent<Image>().enabled = true;
			twitter_button.GetComponent<Image>().enabled = false;
			youtube_button.GetComponent<Image>().enabled = false;

			button4_text.GetComponent<Text>().text = "LIKE\n=";

			StartCoroutine(MoveObject(MenuItem4.GetComponent<RectTransform>(), new Vector2(400f, -30f), new Vector2(75f, -30f), 0.2f));

		}else if(PlayerPrefs.GetInt("twitter", 0) == 0){

			facebook_button.GetComponent<Image>().enabled = false;
			twitter_button.GetComponent<Image>().enabled = true;
			youtube_button.GetComponent<Image>().enabled = false;

			button4_text.GetComponent<Text>().text = "FOLLOW\n=";

			StartCoroutine(MoveObject(MenuItem4.GetComponent<RectTransform>(), new Vector2(400f, -30f), new Vector2(75f, -30f), 0.2f));

		}else if(PlayerPrefs.GetInt("youtube", 0) == 0){

			facebook_button.GetComponent<Image>().enabled = false;
			twitter_button.GetComponent<Image>().enabled = false;
			youtube_button.GetComponent<Image>().enabled = true;

			button4_text.GetComponent<Text>().text = "SUBSCRIBE\n=";

			StartCoroutine(MoveObject(MenuItem4.GetComponent<RectTransform>(), new Vector2(400f, -30f), new Vector2(75f, -30f), 0.2f));

		}else{



		}
	}


	
	public void SetLoseMenuItemPlay(){
		
		StartCoroutine(MoveObject(play_button.GetComponent<RectTransform>(), new Vector2(0f, -500f), new Vector2(0f, -150f), 0.2f));
		
	}



	public void SetLoseMenuItemOptions(){
		
		StartCoroutine(MoveObject(options_button.GetComponent<RectTransform>(), new Vector2(125f, -540f), new Vector2(125f, -200f), 0.2f));
		
	}



	public void SetLoseMenuItemLeaderboard(){
		
		StartCoroutine(MoveObject(leaderboard_button.GetComponent<RectTransform>(), new Vector2(-125f, -540f), new Vector2(-125f, -200f), 0.2f));
		
	}


	/// <summary>
	/// Moves the display only 40 units, from y = -320 to y = -280.
	/// </summary>
	public void SetShowDisplay(){
		
		StartCoroutine(MoveObject(DisplayShow.GetComponent<RectTransform>(), new Vector2(0f, -320f), new Vector2(0f, -280f), 0.2f));
		
	}


	/// <summary>
	/// Chooses the start x with the same video test as SetLoseMenuItem1, so the slide begins from
	/// the x that method uses. The best-distance display slides back down with it.
	/// </summary>
	public void SetLoseMenuItem1Out(){

		if(AdColony.IsVideoAvailable(VideoToCoinReal.zoneId)){
			
			StartCoroutine(MoveObject(MenuItem1.GetComponent<RectTransform>(), new Vector2(-75f, 120f), new Vector2(-400f, 120f), 0.2f));
			
		}else{
			
			StartCoroutine(MoveObject(MenuItem1.GetComponent<RectTransform>(), new Vector2(0f, 120f), new Vector2(-400f, 120f), 0.2f));
		}

		StartCoroutine(MoveObject(DisplayBestDistance.GetComponent<RectTransform>(), new Vector2(0f, -225f), new Vector2(0f, -575f), 0.2f));
	}



	/// <summary>
	/// Item 2's slide-out runs without the video test used by SetLoseMenuItem2.
	/// </summary>
	public void SetLoseMenuItem2Out(){

		StartCoroutine(MoveObject(MenuItem2.GetComponent<RectTransform>(), new Vector2(75f, 120f), new Vector2(400f, 120f), 0.2f));
	}



	/// <summary>
	/// Uses the youtube flag test from SetLoseMenuItem3 to pick the start x, either 0 or -75.
	/// </summary>
	public void SetLoseMenuItem3Out(){
		
		if(PlayerPrefs.GetInt("youtube", 0) == 1){
			
			StartCoroutine(MoveObject(MenuItem3.GetComponent<RectTransform>(), new Vector2(0f, -30f), new Vector2(-400f, -30f), 0.2f));
			
		}else{
			
			StartCoroutine(MoveObject(MenuItem3.GetComponent<RectTransform>(), new Vector2(-75f, -30f), new Vector2(-400f, -30f), 0.2f));
		}
		
	}



	/// <summary>
	/// Slides item 4 out only when the youtube flag is not 1.
	/// </summary>
	public void SetLoseMenuItem4Out(){
		

		if(PlayerPrefs.GetInt("youtube", 0) == 1){
			
			
			
		}else{
			
			StartCoroutine(MoveObject(MenuItem4.GetComponent<RectTransform>(), new Vector2(75f, -30f), new Vector2(400f, -30f), 0.2f));
		}
	}



	public void SetLoseMenuItemPlayOut(){

		
		StartCoroutine(MoveObject(play_button.GetComponent<RectTransform>(), new Vector2(0f, -150f), new Vector2(0f, -500f), 0.2f));
		
	}



	public void SetLoseMenuItemOptionsOut(){
		
		StartCoroutine(MoveObject(options_button.GetComponent<RectTransform>(), new Vector2(125f, -200f), new Vector2(125f, -540f), 0.2f));
		
	}



	public void SetLoseMenuItemLeaderboardOut(){
		
		StartCoroutine(MoveObject(leaderboard_button.GetComponent<RectTransform>(), new Vector2(-125f, -200f), new Vector2(-125f, -540f), 0.2f));
		
	}



	/// <summary>
	/// Drops the spinner panel from y = 620 to y = 10 and clears every lose-menu item. With a free
	/// spin it shows the free-gift graphics. Without one it shows the other gift object and the
	/// timer text and object.
	/// </summary>
	public void SetSpinnerPanel(){

		StartCoroutine(MoveObject(SpinnerPanel.GetComponent<RectTransform>(), new Vector2(0f, 620f), new Vector2(0f, 10f), 0.2f));
		
		SetLoseMenuItemPlayOut();
		SetLoseMenuItemOptionsOut();
		SetLoseMenuItemLeaderboardOut();
		SetLoseMenuItem1Out();
		SetLoseMenuItem2Out();
		SetLoseMenuItem3Out();
		SetLoseMenuItem4Out();


		if(hasFreeSpin){

			GiftMain.SetActive(true);
			Gift5_1000.SetActive(false);
			GiftFreeImage.GetComponent<Image>().enabled = true;
			GiftTimerImage.GetComponent<Text>().enabled = false;
			TimerIven.SetActive(false);

		}else{

			GiftMain.SetActive(false);
			Gift5_1000.SetActive(true);
			GiftFreeImage.GetComponent<Image>().enabled = false;
			GiftTimerImage.GetComponent<Text>().enabled = true;
			TimerIven.SetActive(true);
		}
		
	}



	/// <summary>
	/// Reverses SetSpinnerPanel: raises the panel and slides each lose-menu item back in. Items 1
	/// to 4 run their own availability tests again.
	/// </summary>
	public void SetSpinnerPanelOut(){

		StartCoroutine(MoveObject(SpinnerPanel.GetComponent<RectTransform>(), new Vector2(0f, 10f), new Vector2(0f, 620f), 0.2f));
		
		SetLoseMenuItemPlay();
		SetLoseMenuItemOptions();
		SetLoseMenuItemLeaderboard();
		SetLoseMenuItem1();
		SetLoseMenuItem2();
		SetLoseMenuItem3();
		SetLoseMenuItem4();
		
	}



	/// <summary>
	/// Places each cloud at a random whole x from 0 to 4 (the int Range excludes 5), at a fixed
	/// height. The clouds are spaced 7 units apart in z, from 10 to 31.
	/// </summary>
	public void RestartClouds(){

		cloud1.transform.position = new Vector3(UnityEngine.Random.Range(0, 5), 13.48f, 10f);
		cloud2.transform.position = new Vector3(UnityEngine.Random.Range(0, 5), 13.48f, 17f);
		cloud3.transform.position = new Vector3(UnityEngine.Random.Range(0, 5), 13.48f, 24f);
		cloud4.transform.position = new Vector3(UnityEngine.Random.Range(0, 5), 13.48f, 31f);

		ResetAllVegetations();
	}




	public void RestartGame(){

		StartCoroutine("SetRestartGame");
	
	}
	
	/// <summary>
	/// Covers the screen, then resets the world: pools, the first map, clouds, camera, record
	/// marker and menus. It waits one frame, places the character, starts play, waits about 1 s,
	/// starts the character sound, then fades the overlay out over 0.35 s.
	/// </summary>
	IEnumerator SetRestartGame(){

		// Hides the crash particles left active by SetCollisionEffect.
		CollisionEffect1.SetActive(false);
		CollisionEffect2.SetActive(false);

		gui_fader.SetActive(true);
		StartCoroutine(FadeInGUI(gui_fader.transform, 0.35f));
		
		// At rate 2 the screen is covered for about 0.5 s, which is longer than the 0.35 s
		// fade-in, so the overlay is opaque before anything moves.
		rate = 2.0f; 
		
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}
		
		i = 0.0f;

		Plane1.transform.position = new Vector3(0f, 0f, 100f);

		ResetAllAssets();
		
		// Map generation starts again from iteration 1 before the first map is rendered.
		currentIteration = 1;
		
		GenerateNormalMaps(currentIteration);

		StartCoroutine("RenderFirstMap");

		RestartClouds();

		Camera.main.transform.position = new Vector3(6f, 25f, -7f);
		newRecord.SetActive(false);
		GameObject.FindGameObjectWithTag("bestscore").GetComponent<Text>().color = new Color(1, 1, 1, 1);

		SetLoseMenuItemPlayOut();
		SetLoseMenuItemOptionsOut();
		SetLoseMenuItemLeaderboardOut();
		SetLoseMenuItem1Out();
		SetLoseMenuItem2Out();
		SetLoseMenuItem3Out();
		SetLoseMenuItem4Out();
		
		// The frame between the world reset and placing the character lets the reset take effect
		// first.
		yield return null;
		
		currentCharacter.transform.position = new Vector3(0f, 1f, 6f);
		
		lostFromFall = false;


		SetCanPlay();
		currentCharacter.GetComponent<PlayerController>().SetGameRunning();


		// Rate 1 keeps the overlay up for about 1 s after play is enabled.
		rate = 1.0f; 
		
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}
		
		i = 0.0f;

		if(currentCharacterInUse == 2 || currentCharacterInUse == 25){
			
			steamIndustrialSound.Play();
		}
		
		if(currentCharacterInUse == 7){
			
			sailBoatSound.Play();
		}
		
		if(currentCharacterInUse == 12){
			
			smilerSound.Play();
		}
		
		if(currentCharacterInUse == 22){
			
			maglevSound.Play();
		}
		
		if(currentCharacterInUse == 23){
			
			turboTrainSound.Play();
		}
		
		if(currentCharacterInUse == 10){
			
			TGVSound.Play();
		}
		
		if(currentCharacterInUse == 26){
			
			tomorrowCycleSound.Play();
		}
		
		
		if(currentCharacterInUse == 28){
			
			halloweenSound.Play();
		}
		StartCoroutine(FadeOutGUI(gui_fader.transform, 0.35f));

		// Matches the 0.35 s fade-out before the overlay is deactivated.
		rate = 2.857143f; 
		
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}
		
		i = 0.0f;
		
		gui_fader.SetActive(false);
		
		SetMainMusicPlaying(false);
	}
	
	
	
	public void EnablePlayerController(){
		
		currentCharacter.GetComponent<PlayerController>().enabled = true;
	}
	
	public void DisablePlayerController(){
		
		currentCharacter.GetComponent<PlayerController>().enabled = false;
	}

	
	
	/// <summary>
	/// Parks every pooled object away from play. Most pools get a separate x band, so obstacles
	/// from pool 1 go to 50 + i + 1 (index 3 lands at x = 54) and those from pool 2 start at 1001.
	/// The positions go through TransformDirection, so the manager's rotation affects them but its
	/// position does not. The loop bounds 100, 50, 40, 25, 3 and 16 require pools of at least those
	/// sizes.
	/// </summary>
	void ResetAllAssets()
	{
		for(int i = 0; i < 100; i++)
		{
			// Colliders are turned off before parking, so parked pieces cannot register hits.
			DisableMeshCollidersOnObject(PoolOfObstacles1[i]);
			PoolOfObstacles1[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(50 + i + 1f, 1f, 0f));
			
			DisableMeshCollidersOnObject(PoolOfObstacles2[i]);
			PoolOfObstacles2[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(1000 + i + 1f, 1f, 0f));
		}
		
		for(int i = 0; i < 50; i++)
		{
			DisableMeshCollidersOnObject(PoolOfWagons1[i]);
			PoolOfWagons1[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(2000 + i + 1f, 1f, 0f));


			DisableMeshCollidersOnObject(PoolOfWagonsCoal1[i]);
			// Every coal wagon from pool 1 goes to the same spot, x = 50, rather than to its own
			// offset.
			PoolOfWagonsCoal1[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(50, 1f, 0f));
			
			
			DisableMeshCollidersOnObject(PoolOfWagons2[i]);
			PoolOfWagons2[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(3000 + i + 1f, 1f, 0f));
			
			
			DisableMeshCollidersOnObject(PoolOfWagonsCoal2[i]);
			PoolOfWagonsCoal2[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(4000 + i + 1f, 1f, 0f));
		}
		
		for(int i = 0; i < 40; i++)
		{
			PoolOfCoinCollider1[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(5000 + i + 1f, 1f, 0f));
			// Coin visuals are moved through their Transform, while coin colliders are moved
			// through their Rigidbody.
			PoolOfCoins1[i].transform.position = new Vector3(50, 1f, 0f);
			
			PoolOfCoinCollider2[i].GetComponent<Rigidbody>().position = transform.TransformDirection(new Vector3(6000 + i + 1f, 1f, 0f));
			PoolOfCoins2[i].transform.position = new Vector3(50, 1f, 0f);
		}
		
		
		for(int i = 0; i < 25; i++)
		{
			PoolOfTrees1[i].transform.position = new Vector3(63, 1f, 0);
			PoolOfTrees2[i].transform.position = new Vector3(63, 1f, 0);
			PoolOfCactus1[i].transform.position = new Vector3(63, 1f, 0);
			PoolOfCactus2[i].transform.position = new Vector3(63, 1f, 0);
			
		}



		// Road pools are only reset on phones that are not flagged as low-end. The road pieces are
		// also deactivated.
		if(!isLowerAndroidPhone){

			for(int i = 0; i < 3; i++){

				PoolOfRoads1[i].transform.position = new Vector3(8000 + i + 1f, 1f, -90f);
				PoolOfRoads1[i].SetActive(false);
				
				PoolOfRoads2[i].transform.position = new Vector3(9000 + i + 1f, 1f, -86f);
				PoolOfRoads2[i].SetActive(false);
			}
		}



		for(int i = 0; i < 16; i++)
		{
			DisableMeshCollidersOnObject(PoolOfMainTracks1[i]);
			PoolOfMainTracks1[i].transform.position = new Vector3(550 + i + 1f, 1f, -50);
			
			DisableMeshCollidersOnObject(PoolOfMainTracks2[i]);
			PoolOfMainTracks2[i].transform.position = new Vector3(650 + i + 1f, 1f, -60);
		}
	}


	
	/// <summary>
	/// Eases anchoredPosition from startPos to endPos over about time seconds. Vector2.Lerp clamps
	/// its factor to 0..1, so an overshoot on the last frame still ends exactly at endPos.
	/// </summary>
	IEnumerator MoveObject(RectTransform thisTransform, Vector2 startPos, Vector2 endPos, float time)
	{
		double i = 0.0;
		double rate = 1.0/time;
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			thisTransform.anchoredPosition = Vector2.Lerp(startPos, endPos, (float)i);
			yield return 0;
		}
	}
	
	/// <summary>
	/// Fades a white image up to full alpha over about time seconds.
	/// </summary>
	IEnumerator SetAlphaTo1(GameObject thisObject, float time)
	{
		double i = 0.0;
		double rate = 1.0/time;
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			thisObject.GetComponent<Image>().color = new Color (1, 1, 1, (float)i);
			yield return 0;
		}
	}
	
	/// <summary>
	/// Fades a white image down from full alpha over about time seconds.
	/// </summary>
	IEnumerator SetAlphaTo0(GameObject thisObject, float time)
	{
		double i = 1.0;
		double rate = 1.0/time;
		while(i > 0)
		{
			i -= Time.deltaTime * rate;
			thisObject.GetComponent<Image>().color = new Color (1, 1, 1, (float)i);
			yield return 0;
		}
	}
	
	/// <summary>
	/// Moves a world Transform the same way MoveObject moves UI. Vector3.Lerp clamps too, so the
	/// move ends at endPos.
	/// </summary>
	IEnumerator MoveTransform(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		double i = 0.0;
		double rate = 1.0/time;
		while(i < 1)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, (float)i);
			yield return 0;
		}
	}

	/// <summary>
	/// True for multiples of 25, including 0.
	/// </summary>
	bool IsDivide25(int number){
		
		if(number % 25 == 0){
			
			return true;
		}
		
		return false;
	}


	/// <summary>
	/// Each coin adds one to the count, refreshes the counter text and saves the total under
	/// "coins" at once.
	/// </summary>
	public void PickUpCoin (){

		coinCount++;
		DisplayCoinShow.GetComponent<Text>().text = string.Empty + coinCount;
		
		PlayerPrefs.SetInt("coins", coinCount);

	}


	/// <summary>
	/// Int Random.Range(0, 2) returns 0 or 1, which picks one of two animal sounds at random. The
	/// hit plays particles at the given point and adds 20 coins, which are shown and saved like
	/// PickUpCoin.
	/// </summary>
	public void SetAnimalEffect(Vector3 vector3){

		int randomSND = UnityEngine.Random.Range(0, 2);

		if(randomSND == 0){

			pig1Sound.Play();

		}else{

			pig2Sound.Play();

		}

		winCoinsSound.Play();


		animalEffect.transform.position = vector3;

		animalEffect.GetComponent<ParticleSystem>().Play();

		coinCount = coinCount + 20;
		DisplayCoinShow.GetComponent<Text>().text = string.Empty + coinCount;
		PlayerPrefs.SetInt("coins", coinCount);
	}



	/// <summary>
	/// Ends the run on a crash. It stops each character loop sound, hides the tutorial hand and
	/// stops the map coroutines by name. Stopping by name only affects coroutines that were started
	/// by string, as RenderFirstMap is here. Both crash effects then play at the character's
	/// position.
	/// </summary>
	public void SetCollisionEffect(){

		steamIndustrialSound.Stop();
		smilerSound.Stop();
		turboTrainSound.Stop();
		maglevSound.Stop();
		sailBoatSound.Stop();
		tomorrowCycleSound.Stop();
		TGVSound.Stop();
		halloweenSound.Stop();

		TutorialHand.SetActive(false);
		SetFirstTut();

		StopCoroutine("RenderFirstMap");
		StopCoroutine("GenerateFirstMap");
		StopCoroutine("GenerateSecondMap");

		CollisionEffect1.SetActive(true);

		CollisionEffect1.transform.position = currentCharacter.transform.position;
		CollisionEffect1.GetComponent<ParticleSystem>().Play();

		CollisionEffect2.SetActive(true);
		CollisionEffect2.transform.position = currentCharacter.transform.position;
		CollisionEffect2.GetComponent<ParticleSystem>().Play();
	}



	/// <summary>
	/// Raises the shop panel, turns off the 3D preview camera and stops the previews rotating. It
	/// then returns to the lose menu and hides the unlock effect and the shop waiter.
	/// </summary>
	public void SetShopPanelOut(){
		
		StartCoroutine(MoveObject(ShopPanel.GetComponent<RectTransform>(), new Vector2(0, 10f), new Vector2(0f, 620f), 0.2f));
		
		Camera3dGUI.GetComponent<SwipeCamera3d>().EnableShop(false);
		Camera3dGUI.SetActive(false);
		
		StopCharDisplayRotation();
		
		SetLoseMenuItemPlay();
		SetLoseMenuItemOptions();
		SetLoseMenuItemLeaderboard();
		SetLoseMenuItem1();
		SetLoseMenuItem2();
		SetLoseMenuItem3();
		SetLoseMenuItem4();


		UnlockEffect.SetActive(false);
		
		WaiterShop.SetActive(false);
		
	}

	
	
	/// <summary>
	/// Closes the shop as SetShopPanelOut does, then restarts straight into a game instead of
	/// showing the lose menu.
	/// </summary>
	void SetNextFromShopAndStartGame(){
		
		StartCoroutine(MoveObject(ShopPanel.GetComponent<RectTransform>(), new Vector2(0, 10f), new Vector2(0f, 620f), 0.2f));
		
		Camera3dGUI.GetComponent<SwipeCamera3d>().EnableShop(false);
		Camera3dGUI.SetActive(false);
		
		StopCharDisplayRotation();
		
		RestartGame();
		
		SetCanPlayAgain(false);
	}
	
	
	/// <summary>
	/// Stops all 30 preview models rotating, then sets characterNumber back to the character in
	/// use, so a later shop browse starts from the equipped one.
	/// </summary>
	void StopCharDisplayRotation(){
		
		Char1Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char2Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char3Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char4Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char5Display.GetComponent<RotateSelfTransform>().StopRotating();
		
		Char6Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char7Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char8Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char9Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char10Display.GetComponent<RotateSelfTransform>().StopRotating();
		
		Char11Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char12Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char13Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char14Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char15Display.GetComponent<RotateSelfTransform>().StopRotating();
		
		Char16Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char17Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char18Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char19Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char20Display.GetComponent<RotateSelfTransform>().StopRotating();
		
		Char21Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char22Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char23Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char24Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char25Display.GetComponent<RotateSelfTransform>().StopRotating();
		
		Char26Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char27Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char28Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char29Display.GetComponent<RotateSelfTransform>().StopRotating();
		Char30Display.GetComponent<RotateSelfTransform>().StopRotating();
		
		characterNumber = currentCharacterInUse;
	}

}
