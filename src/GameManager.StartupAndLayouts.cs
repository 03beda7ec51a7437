using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour 
{
	private void Awake()
	{
		//Initialize Google Payment plugin
		GoogleBilling.init();

		//Add Sounds
		backgroundSound = AddAudio(backgroundClip, true, false, 1.0f);
		selectSound = AddAudio(selectClip, false, false, 1.0f);
		jumpSound = AddAudio(jumpClip, false, false, 0.3f);
		Collision1Sound = AddAudio(Collision1Clip, false, false, 0.3f);
		Collision2Sound = AddAudio(Collision2Clip, false, false, 0.3f);
		Collision3Sound = AddAudio(Collision3Clip, false, false, 0.3f);
		Collision4Sound = AddAudio(Collision4Clip, false, false, 0.3f);
		Collision5Sound = AddAudio(Collision5Clip, false, false, 0.3f);
		Collision6Sound = AddAudio(Collision6Clip, false, false, 0.3f);
		winCoinsSound = AddAudio(winCoinsClip, false, false, 0.2f);
		giftOpenSound = AddAudio(giftOpenClip, false, false, 0.2f);
		unlockCharSound = AddAudio(unlockCharClip, false, false, 0.2f);
		spinnerRollSound = AddAudio(spinnerRollClip, false, false, 0.2f);
		winMassiveCoinSound = AddAudio(winMassiveCoinClip, false, false, 0.2f);
		steamIndustrialSound = AddAudio(steamIndustrialClip, true, false, 0.3f);
		BTLjumpSound = AddAudio(BTLjumpClip, false, false, 0.2f);
		toyTrainSound = AddAudio(toyTrainClip, false, false, 0.4f);
		teleportSound = AddAudio(teleportClip, false, false, 0.4f);
		tankShotSound = AddAudio(tankShotClip, false, false, 0.4f);
		laserSallySound = AddAudio(laserSallyClip, false, false, 0.4f);
		sallyJumpSound = AddAudio(sallyJumpClip, false, false, 0.4f);
		laserTieSound = AddAudio(laserTieClip, false, false, 0.4f);
		smilerSound = AddAudio(smilerClip, true, false, 0.4f);
		sailBoatSound = AddAudio(sailBoatClip, true, false, 0.4f);
		maglevBoostSound = AddAudio(maglevBoostClip, false, false, 0.4f);
		maglevSound = AddAudio(maglevClip, true, false, 0.3f);
		turboTrainSound = AddAudio(turboTrainClip, true, false, 0.3f);
		stoneAgeTrainSound = AddAudio(stoneAgeTrainClip, false, false, 0.2f);
		pig1Sound = AddAudio(pig1Clip, false, false, 1.0f);
		pig2Sound = AddAudio(pig2Clip, false, false, 1.0f);
		kissSound = AddAudio(kissClip, false, false, 0.5f);
		bikeSound = AddAudio(bikeClip, false, false, 0.4f);
		BTLjump2Sound = AddAudio(BTLjump2Clip, false, false, 0.4f);
		tomorrowCycleSound = AddAudio(tomorrowCycleClip, true, false, 0.7f);
		TGVSound = AddAudio(TGVClip, true, false, 0.5f);
		halloweenSound = AddAudio(halloweenClip, true, false, 0.05f);
		MainMusicSound = AddAudio(MainMusicClip, true, false, 0.05f);
		// Only the background loop starts here. Main music waits until the player has covered some
		// distance.
		backgroundSound.Play();

		//Lower phones handling
		if(SystemInfo.processorCount < 2)
		{
			// Devices with fewer than 2 cores take this path. On them, roads are also never
			// created.
			isLowerAndroidPhone = true;
			Camera.main.renderingPath = RenderingPath.VertexLit;
		}

		//Get free spins info
		int freeSpinTemp = PlayerPrefs.GetInt("hasFreeSpin", 1);
		// A missing key defaults to 1, so a first run starts with a free spin.
		if(freeSpinTemp == 1) {hasFreeSpin = true;} else {hasFreeSpin = false;}
		//Get chars and coins
		LoadGameStats();
		CameraGUI.SetActive(true);
		DisplayCoinShow.GetComponent<Text>().text = string.Empty + coinCount;
		SetMaps();
		InstantiateAllAssets();
		GenerateMapTutorial();
	}

	public bool HasFreeSpin()
	{
		return hasFreeSpin;
	}

	public void FreeSpinChange(bool newValue)
	{
		hasFreeSpin = newValue;
	}

	//Intro, start wagon scroll
	private void Start()
	{
		StartCoroutine("MoveIntroWagon");
	}

	public bool GetMusicPlaying()
	{
		return musicPlaying;
	}

	public void SetMainMusicPlaying(bool playing)
	{
		musicPlaying = playing;
	}

	void LateUpdate()
	{
		//RESET FOR DEBUGGING, in the editor only: a player's build keeps its save
#if UNITY_EDITOR
		if(Input.GetKeyUp (KeyCode.A)) PlayerPrefs.DeleteAll();
#endif
		//UPDATE DISTANCE
		totalDistance = ((int)currentCharacter.transform.position.z - 6)/2;
		DisplayDistance.GetComponent<Text>().text = string.Empty + totalDistance;
		//START MUSIC AFTER 1 km
		if((totalDistance > 1) && (!musicPlaying))
		{
			// Main music starts only for the character ids listed here. All other characters never
			// start it, and musicPlaying stays false for them.
			if((currentCharacterInUse == 1) || (currentCharacterInUse == 3) || (currentCharacterInUse == 4) || (currentCharacterInUse == 6) ||
			   (currentCharacterInUse == 8) || (currentCharacterInUse == 9) || (currentCharacterInUse == 11) ||
			   (currentCharacterInUse == 13) || (currentCharacterInUse == 14) || (currentCharacterInUse == 15) || (currentCharacterInUse == 16) ||
			   (currentCharacterInUse == 17) || (currentCharacterInUse == 18) || (currentCharacterInUse == 19) ||
			   (currentCharacterInUse == 20) || (currentCharacterInUse == 21) || (currentCharacterInUse == 23) ||
			   (currentCharacterInUse == 24) || (currentCharacterInUse == 27) || (currentCharacterInUse == 29))
			{
				MainMusicSound.Play();
				musicPlaying = true;
			}
		}
		//CHANGE TUTORIAL
		if(totalDistance > 20)
		{
			// This runs on every frame once the distance is past 20, so SetFirstTut is called
			// repeatedly.
			TutorialHand.SetActive(false);
			SetFirstTut();
		}
		if( (currentCharacter.transform.position.y < -5.0f) && (lostFromFall == false))
		{
			// The flag makes the fall-loss call fire once, even though the character stays below
			// -5 on later frames.
			lostFromFall = true;
			currentCharacter.GetComponent<PlayerController>().PlayerLoseFrontCollision();
		}

		//GENERATE AS YOU MOVE    (3 phases: Tutorial, Level 1, Normal)
		if(currentIteration*100 < (Camera.main.transform.position.z))
		{
			//TUTORIAL -> LEVEL-1
			if(currentIteration == 1)
			{
				// Iterations step by 2 (1, 3, 5, …), and each new layout is placed at iteration *
				// 100. For example, once the camera passes z = 100, the iteration becomes 3 and
				// Plane2 moves to z = 300.
				currentIteration = currentIteration + 2;
				// The first step after the tutorial always uses Plane2. Setting isP1 makes the
				// next step use Plane1, so the two planes then alternate.
				isP1 = true;
				Plane2.transform.position = new Vector3(0,0,currentIteration*100);
				GenerateNormalMaps(currentIteration);
				StartCoroutine(GenerateSecondMap(currentIteration));
			}
			else
			{
				currentIteration = currentIteration + 2;
				if(isP1)
				{
					isP1 = false;
					Plane1.transform.position = new Vector3(0,0,currentIteration*100);
					GenerateNormalMaps(currentIteration);
					StartCoroutine(GenerateFirstMap(currentIteration));
				}
				else
				{
					isP1 = true;
					Plane2.transform.position = new Vector3(0,0,currentIteration*100);
					GenerateNormalMaps(currentIteration);
					StartCoroutine(GenerateSecondMap(currentIteration));
				}
			}
		}
	}

	//----TUTORIAL MAP OF TRACKS AND OBSTACLES----------------------------------------------
	private void GenerateMapTutorial()
	{
		for (int o=0; o<200; o++) //put tracks in all maps
		{
			if(o <= 200) 
			{
				MapGridForTracks[12,o] = 1; 
				MapGridForTracks[11,o] = 1; 
				MapGridForTracks[13,o] = 1; 
			}
			else
			{
				MapGridForTracks[12,o] = 1; 
			}
		}

		bool tempTut=true;
		int tempNumberTut=1;
		int tempCountTut=0;
		int[,] tempMapTut = new int[3,25];
		// Obstacles start at row 50, so the first 50 rows of the tutorial stay clear.
		for (int o=50; o<200; o++) //obstacles in second map
		{
			// Each 25-row chunk picks one pattern on its first row. That row gets no obstacle, so
			// only pattern columns 1 to 24 are copied.
			if(tempTut)
			{
				tempTut = false;
				// The upper bound of the int Random.Range is exclusive, so the tutorial only draws
				// patterns 1 to 4.
				tempNumberTut = Random.Range(1,5);
				tempMapTut = SetMapFromValue(tempNumberTut);
				int reverseMap = Random.Range(0,2);       //50% of changes to reverse the making
				// Patterns 15, 16 and 17 are never reversed. They can still be mirrored.
				if((reverseMap==0)&&((tempNumberTut!=15)&&(tempNumberTut!=16)&&(tempNumberTut!=17))) {tempMapTut = ReverseMap(tempMapTut);}
				int mirrorMap = Random.Range(0,2);       //50% of changes to reverse mirror the map
				if(mirrorMap==0){tempMapTut = MirrorMap(tempMapTut);}
			}
			else
			{
				// Only the values 1, 2 and 5 are copied in every lane, and 4 only in the middle
				// lane. Any other pattern value leaves the grid cell unchanged.
				if(tempMapTut[0,tempCountTut] == 1) {MapGridForObstacles[0,o] = 1;}
				if(tempMapTut[0,tempCountTut] == 2) {MapGridForObstacles[0,o] = 2;}
				if(tempMapTut[1,tempCountTut] == 1) {MapGridForObstacles[1,o] = 1;}
				if(tempMapTut[1,tempCountTut] == 2) {MapGridForObstacles[1,o] = 2;}
				if(tempMapTut[2,tempCountTut] == 1) {MapGridForObstacles[2,o] = 1;}
				if(tempMapTut[2,tempCountTut] == 2) {MapGridForObstacles[2,o] = 2;}
				if(tempMapTut[1,tempCountTut] == 4) {MapGridForObstacles[1,o] = 4;}
				if(tempMapTut[0,tempCountTut] == 5) {MapGridForObstacles[0,o] = 5;}
				if(tempMapTut[1,tempCountTut] == 5) {MapGridForObstacles[1,o] = 5;}
				if(tempMapTut[2,tempCountTut] == 5) {MapGridForObstacles[2,o] = 5;}
			}
			tempCountTut++;
			if(tempCountTut==25)
			{
				tempTut = true;
				tempCountTut = 0;
			}
		}
	}

	private void GenerateNormalMaps(int currentPos)
	{
		// The grid is cleared first because the copy below only writes nonzero cells. Without it,
		// obstacles from the previous layout would remain.
		ClearMapForObstacles();
		bool temp=true;
		int tempNumber=1;
		int tempCount=0;
		int multipleTrain=0;
		int[,] tempMap = new int[3,25];
		for (int o=0; o<200; o++) //obstacles in second map
		{
			if(temp)
			{
				temp = false;
				if(currentPos == 1)
				{
					tempNumber = Random.Range(1,5);
				}
				else
				{
					// Patterns 1 to 20 can be drawn here.
					tempNumber = Random.Range(1,21);
					//Trains (small chance but multiple on map)
					if((tempNumber == 11)||(tempNumber == 12)||(tempNumber == 13)||(tempNumber == 14))
					{
						// Only the first train pattern (11 to 14) on a map is kept. Any later one
						// is replaced by pattern 18 or 19.
						multipleTrain = multipleTrain + 1;
						if(multipleTrain >= 2)
						{
							tempNumber = Random.Range(18,20);
						}
					}
				}
				tempMap = SetMapFromValue(tempNumber);
				int reverseMap = Random.Range(0,2);       //50% of changes to reverse the making
				if((reverseMap==0)&&((tempNumber!=15)&&(tempNumber!=16)&&(tempNumber!=17))) {tempMap = ReverseMap(tempMap);}
				int mirrorMap = Random.Range(0,2);       //50% of changes to reverse mirror the map
				if(mirrorMap==0){tempMap = MirrorMap(tempMap);}
			}
			else
			{
				if(tempMap[0,tempCount] == 1) {MapGridForObstacles[0,o] = 1;}
				if(tempMap[0,tempCount] == 2) {MapGridForObstacles[0,o] = 2;}
				if(tempMap[1,tempCount] == 1) {MapGridForObstacles[1,o] = 1;}
				if(tempMap[1,tempCount] == 2) {MapGridForObstacles[1,o] = 2;}
				if(tempMap[2,tempCount] == 1) {MapGridForObstacles[2,o] = 1;}
				if(tempMap[2,tempCount] == 2) {MapGridForObstacles[2,o] = 2;}
				if(tempMap[1,tempCount] == 4) {MapGridForObstacles[1,o] = 4;}
				if(tempMap[0,tempCount] == 5) {MapGridForObstacles[0,o] = 5;}
				if(tempMap[1,tempCount] == 5) {MapGridForObstacles[1,o] = 5;}
				if(tempMap[2,tempCount] == 5) {MapGridForObstacles[2,o] = 5;}
			}
			tempCount++;
			if(tempCount==25)
			{
				temp = true;
				tempCount = 0;
			}
		}
	}

	private int[,] SetMapFromValue(int value)
	{
		// A value outside 1 to 20 returns this all-zero 3x25 grid, which is an empty chunk.
		int[,] tempMap = new int[3,25];
		switch(value)
		{
		// The stored pattern array itself is returned, not a copy.
		case 1: tempMap = Map1; break;
		case 2: tempMap = Map2; break;
		case 3: tempMap = Map3; break;
		case 4: tempMap = Map4; break;
		case 5: tempMap = Map5; break;
		case 6: tempMap = Map6; break;
		case 7: tempMap = Map7; break;
		case 8: tempMap = Map8; break;
		case 9: tempMap = Map9; break;
		case 10: tempMap = Map10; break;
		case 11: tempMap = Map11;  break;
		case 12: tempMap = Map12;  break;
		case 13: tempMap = Map13;  break;
		case 14: tempMap = Map14;  break;
		case 15: tempMap = Map15;  break;
		case 16: tempMap = Map16;  break;
		case 17: tempMap = Map17;  break;
		case 18: tempMap = Map18;  break;
		case 19: tempMap = Map19;  break;
		case 20: tempMap = Map20;  break;
		}
		return tempMap;
	}

	private void InstantiateAllAssets()
	{
		//INSTANTATE ALL
		for(int i = 0; i < 128; i++)
		{
			PoolOfObstacles1[i] = (GameObject)Instantiate(TrainBarrier1,new Vector3(1000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 50; i++)
		{
			PoolOfWagons1[i] = (GameObject)Instantiate(TrainWagonPass,new Vector3(2000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 50; i++)
		{
			PoolOfWagonsCoal1[i] = (GameObject)Instantiate(TrainWagonCoal,new Vector3(3000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 128; i++)
		{
			PoolOfObstacles2[i] = (GameObject)Instantiate(TrainBarrier1,new Vector3(4000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 50; i++)
		{
			PoolOfWagons2[i] = (GameObject)Instantiate(TrainWagonPass,new Vector3(5000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 50; i++)
		{
			PoolOfWagonsCoal2[i] = (GameObject)Instantiate(TrainWagonCoal,new Vector3(6000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 40; i++)
		{
			PoolOfCoins1[i] = (GameObject)Instantiate(Coin,new Vector3(-3000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 40; i++)
		{
			PoolOfCoins2[i] = (GameObject)Instantiate(Coin,new Vector3(-4000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 40; i++)
		{
			PoolOfCoinCollider1[i] = (GameObject)Instantiate(CoinCollider,new Vector3(7000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 40; i++)
		{
			PoolOfCoinCollider2[i] = (GameObject)Instantiate(CoinCollider,new Vector3(8000+i*2,0,0), Quaternion.identity);
		}
		//Skip roads for lower phones
		if(!isLowerAndroidPhone)
		{
			// On low-end devices the road pools are left unfilled, so any use of them has to check
			// isLowerAndroidPhone.
			for(int i = 0; i < 3; i++)
			{
				PoolOfRoads1[i] = (GameObject)Instantiate(Road,new Vector3(9000+i*2,0,0), Quaternion.identity);
				PoolOfRoads1[i].SetActive (false);
			}
			for(int i = 0; i < 3; i++)
			{
				PoolOfRoads2[i] = (GameObject)Instantiate(Road,new Vector3(-5000+i*2,0,0), Quaternion.identity);
				PoolOfRoads2[i].SetActive (false);
			}
		}
		for(int i = 0; i < 16; i++)
		{
			PoolOfMainTracks1[i] = (GameObject)Instantiate(MainTrack,new Vector3(13000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 16; i++)
		{
			PoolOfMainTracks2[i] = (GameObject)Instantiate(MainTrack,new Vector3(15000+i*2,0,0), Quaternion.identity);
		}
		for(int i = 0; i < 25; i++)
		{
			// Trees and cacti keep the prefab's own position.
			PoolOfTrees1[i] = (GameObject)Instantiate(MasterTree);
		}
		for(int i = 0; i < 25; i++)
		{
			PoolOfTrees2[i] = (GameObject)Instantiate(MasterTree);
		}
		for(int i = 0; i < 25; i++)
		{
			PoolOfCactus1[i] = (GameObject)Instantiate(MasterCactu);
		}
		for(int i = 0; i < 25; i++)
		{
			PoolOfCactus2[i] = (GameObject)Instantiate(MasterCactu);
		}
	}

	private bool IsDivide8(int number)
	{
		// Zero and negative multiples of 8 also return true.
		if((number%8)==0) {return true;}
		return false;
	}
}
