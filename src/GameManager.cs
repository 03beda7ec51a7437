/*
 * Holds the scene references, audio sources, object pools and hard-coded lane layouts that the
 * game controller works from. Most members are inspector-assigned fields; the methods are thin
 * accessors over flags and sounds. There are also an intro animation that picks a random lane for
 * the wagon, a random collision-sound picker, and SetMaps, which fills twenty three-row layouts
 * with small integer codes. AddAudio wraps a clip in a fresh AudioSource component on this
 * GameObject. The Map arrays hold nothing but zeros until SetMaps runs, so anything that reads
 * them must run after it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public partial class GameManager : MonoBehaviour {

	// Leaderboard id
	public const string LEADERBOARD_ID = "LEADERBOARD_ID_PLACEHOLDER"; 
	
	/// <summary>
	/// Read and written only through CanShowSharePanel and SetCanShowSharePanel, so it stays false
	/// until something sets it.
	/// </summary>
	private bool canShowShare;

	public GameObject coinEffectPickUp;

	/// <summary>
	/// Clips assigned in the inspector. Each has a private AudioSource field below with a matching
	/// name, and the getters hand out those sources, not the clips. AddAudio is the shown way to
	/// turn a clip into a playable source.
	/// </summary>
	public AudioClip backgroundClip;
	public AudioClip selectClip;
	public AudioClip jumpClip;
	public AudioClip Collision1Clip;
	public AudioClip Collision2Clip;
	public AudioClip Collision3Clip;
	public AudioClip Collision4Clip;
	public AudioClip Collision5Clip;
	public AudioClip Collision6Clip;
	public AudioClip winCoinsClip;
	public AudioClip giftOpenClip;
	public AudioClip spinnerRollClip;
	public AudioClip unlockCharClip;
	public AudioClip winMassiveCoinClip;
	public AudioClip steamIndustrialClip;
	public AudioClip BTLjumpClip;
	public AudioClip toyTrainClip;
	public AudioClip teleportClip;
	public AudioClip tankShotClip;
	public AudioClip laserSallyClip;
	public AudioClip sallyJumpClip;
	public AudioClip laserTieClip;
	public AudioClip smilerClip;
	public AudioClip sailBoatClip;
	public AudioClip maglevBoostClip;
	public AudioClip maglevClip;
	public AudioClip turboTrainClip;
	public AudioClip stoneAgeTrainClip;
	public AudioClip pig1Clip;
	public AudioClip pig2Clip;
	public AudioClip kissClip;
	public AudioClip bikeClip;
	public AudioClip BTLjump2Clip;
	public AudioClip tomorrowCycleClip;
	public AudioClip TGVClip;
	public AudioClip MainMusicClip;
	public AudioClip halloweenClip;


	/// <summary>
	/// These stay null until they are assigned. A getter that returns one before then gives null to
	/// its caller, and calling Play on that result throws.
	/// </summary>
	private AudioSource backgroundSound;
	private AudioSource selectSound;
	private AudioSource jumpSound;
	private AudioSource Collision1Sound;
	private AudioSource Collision2Sound;
	private AudioSource Collision3Sound;
	private AudioSource Collision4Sound;
	private AudioSource Collision5Sound;
	private AudioSource Collision6Sound;
	private AudioSource giftOpenSound;
	private AudioSource spinnerRollSound;
	private AudioSource unlockCharSound;
	private AudioSource winCoinsSound;
	private AudioSource winMassiveCoinSound;
	private AudioSource steamIndustrialSound;
	private AudioSource BTLjumpSound;
	private AudioSource toyTrainSound;
	private AudioSource teleportSound;
	private AudioSource tankShotSound;
	private AudioSource laserSallySound;
	private AudioSource sallyJumpSound;
	private AudioSource laserTieSound;
	private AudioSource smilerSound;
	private AudioSource sailBoatSound;
	private AudioSource maglevBoostSound;
	private AudioSource maglevSound;
	private AudioSource turboTrainSound;
	private AudioSource stoneAgeTrainSound;
	private AudioSource pig1Sound;
	private AudioSource pig2Sound;
	private AudioSource kissSound;
	private AudioSource bikeSound;
	private AudioSource BTLjump2Sound;
	private AudioSource tomorrowCycleSound;
	private AudioSource TGVSound;
	private AudioSource MainMusicSound;
	private AudioSource halloweenSound;


	private bool MoneyButtonIsThere = false;

	/// <summary>
	/// Set only by CanPutRealProductPrices and never reset here, so once it turns true it stays
	/// true.
	/// </summary>
	private bool canPutRealPrices = false;

	/// <summary>
	/// Written through PressedTheGift, which can switch it either way.
	/// </summary>
	private bool pressTheGift = false;
	private bool cameFromGift;

	public bool isLowerAndroidPhone;

	private bool cactuMode;

	private float i;
	private float rate;

	public GameObject play_button;
	public GameObject options_button;
	public GameObject leaderboard_button;
	public GameObject gui_fader;
	public GameObject currentCharacter;
	public GameObject Char1;
	public GameObject Char2;
	public GameObject Char3;
	public GameObject Char4;
	public GameObject Char5;
	public GameObject Char6;
	public GameObject Char7;
	public GameObject Char8;
	public GameObject Char9;
	public GameObject Char10;
	public GameObject Char11;
	public GameObject Char12;
	public GameObject Char13;
	public GameObject Char14;
	public GameObject Char15;
	public GameObject Char16;
	public GameObject Char17;
	public GameObject Char18;
	public GameObject Char19;
	public GameObject Char20;
	public GameObject Char21;
	public GameObject Char22;
	public GameObject Char23;
	public GameObject Char24;
	public GameObject Char25;
	public GameObject Char26;
	public GameObject Char27;
	public GameObject Char28;
	public GameObject Char29;
	public GameObject Char30;

	public GameObject Char1Display;
	public GameObject Char2Display;
	public GameObject Char3Display;
	public GameObject Char4Display;
	public GameObject Char5Display;
	public GameObject Char6Display;
	public GameObject Char7Display;
	public GameObject Char8Display;
	public GameObject Char9Display;
	public GameObject Char10Display;
	public GameObject Char11Display;
	public GameObject Char12Display;
	public GameObject Char13Display;
	public GameObject Char14Display;
	public GameObject Char15Display;
	public GameObject Char16Display;
	public GameObject Char17Display;
	public GameObject Char18Display;
	public GameObject Char19Display;
	public GameObject Char20Display;
	public GameObject Char21Display;
	public GameObject Char22Display;
	public GameObject Char23Display;
	public GameObject Char24Display;
	public GameObject Char25Display;
	public GameObject Char26Display;
	public GameObject Char27Display;
	public GameObject Char28Display;
	public GameObject Char29Display;
	public GameObject Char30Display;

	public GameObject veg1;
	public GameObject veg2;
	public GameObject veg3;
	public GameObject veg4;
	public GameObject veg5;
	public GameObject veg6;
	public GameObject veg7;
	public GameObject veg8;
	public GameObject veg9;
	public GameObject veg10;
	public GameObject veg11;
	public GameObject veg12;
	public GameObject veg13;
	public GameObject veg14;
	public GameObject veg15;
	public GameObject veg16;
	public GameObject veg17;
	public GameObject veg18;
	public GameObject veg19;
	public GameObject veg20;
	public GameObject veg21;
	public GameObject veg22;
	public GameObject veg23;
	public GameObject veg24;
	public GameObject veg25;
	public GameObject Plane1;
	public GameObject Plane2;

	public GameObject player;
	public GameObject TrainTackPrefab;
	public GameObject TrainBarrier1;
	public GameObject TrainWagonPass;
	public GameObject TrainWagonCoal;
	public GameObject Coin;
	public GameObject Road;
	public GameObject MainTrack;
	public GameObject MasterTree;
	public GameObject MasterCactu;
	public GameObject CoinCollider;

	public GameObject MenuItem1;
	public GameObject MenuItem2;
	public GameObject MenuItem3;
	public GameObject MenuItem4;

	public GameObject OptionsMenuItem1;
	public GameObject OptionsMenuItem2;
	public GameObject OptionsMenuItem3;
	public GameObject OptionsMenuItem4;
	public GameObject OptionsMenuItem5;
	public GameObject OptionsMenuBack;



	public GameObject DisplayShow;
	public GameObject DisplayCoinShow;
	public GameObject DisplayCoinImage;
	public GameObject DisplayDistance;
	public GameObject DisplayBestDistance;

	public GameObject SpinnerPanel;
	public GameObject ShopPanel;


	public GameObject CameraGUI;
	public GameObject Camera3dGUI;



	public GameObject animalPig;
	public GameObject animalEffect;


	public GameObject CollisionEffect1;
	public GameObject CollisionEffect2;


	public GameObject cloud1;
	public GameObject cloud2;
	public GameObject cloud3;
	public GameObject cloud4;


	public GameObject mainWagonIntro;

	public GameObject bulletTank;



	public GameObject bulletEffect;

	public GameObject Char21Effect;
	public GameObject Char21Effect2;


	/// <summary>
	/// The obstacle and coin grids have three rows, the same first dimension as the 3x25 Map
	/// layouts. All three grids are 200 columns long, so any column index outside 0..199 throws
	/// IndexOutOfRangeException.
	/// </summary>
	private int[,] MapGridForTracks = new int[25,200];
	private int[,] MapGridForObstacles = new int[3,200];
	private int[,] MapGridCoins = new int[3,200];

	private int lastPositionOfObject;
	private bool isP1 = false;

	/// <summary>
	/// Every pool comes as a "1" and "2" pair of equal length: 600 tracks, 128 obstacles, 50 of
	/// each wagon kind, 40 coins and coin colliders, 3 roads, 16 main tracks, 25 trees and 25
	/// cacti. The arrays start filled with null, so each slot has to be filled before it is used.
	/// Their fixed sizes cap how many objects of each kind can exist.
	/// </summary>
	private GameObject[] PoolOfTracks1 = new GameObject[600];
	private GameObject[] PoolOfTracks2 = new GameObject[600];
	private GameObject[] PoolOfObstacles1 = new GameObject[128];
	private GameObject[] PoolOfObstacles2 = new GameObject[128];
	private GameObject[] PoolOfWagons1 = new GameObject[50];
	private GameObject[] PoolOfWagonsCoal1 = new GameObject[50];
	private GameObject[] PoolOfWagons2 = new GameObject[50];
	private GameObject[] PoolOfWagonsCoal2 = new GameObject[50];
	private GameObject[] PoolOfCoins1 = new GameObject[40];
	private GameObject[] PoolOfCoins2 = new GameObject[40];
	private GameObject[] PoolOfRoads1 = new GameObject[3];
	private GameObject[] PoolOfRoads2 = new GameObject[3];
	private GameObject[] PoolOfMainTracks1 = new GameObject[16];
	private GameObject[] PoolOfMainTracks2 = new GameObject[16];
	private GameObject[] PoolOfTrees1 = new GameObject[25];
	private GameObject[] PoolOfTrees2 = new GameObject[25];
	private GameObject[] PoolOfCactus1 = new GameObject[25];
	private GameObject[] PoolOfCactus2 = new GameObject[25];
	private GameObject[] PoolOfCoinCollider1 = new GameObject[40];
	private GameObject[] PoolOfCoinCollider2 = new GameObject[40];

	/// <summary>
	/// Twenty layouts of 3 rows by 25 columns. A cell that is still 0 is empty, because SetMaps
	/// writes only nonzero codes and never clears a cell.
	/// </summary>
	private int[,] Map1 = new int[3,25];
	private int[,] Map2 = new int[3,25];
	private int[,] Map3 = new int[3,25];
	private int[,] Map4 = new int[3,25];
	private int[,] Map5 = new int[3,25];
	private int[,] Map6 = new int[3,25];
	private int[,] Map7 = new int[3,25];
	private int[,] Map8 = new int[3,25];
	private int[,] Map9 = new int[3,25];
	private int[,] Map10 = new int[3,25];
	private int[,] Map11 = new int[3,25];
	private int[,] Map12 = new int[3,25];
	private int[,] Map13 = new int[3,25];
	private int[,] Map14 = new int[3,25];
	private int[,] Map15 = new int[3,25];
	private int[,] Map16 = new int[3,25];
	private int[,] Map17 = new int[3,25];
	private int[,] Map18 = new int[3,25];
	private int[,] Map19 = new int[3,25];
	private int[,] Map20 = new int[3,25];

	private int totalDistance;
	private int coinCount;
	/// <summary>
	/// Character numbering here starts at 1, as with characterNumber and characterToUnlock below,
	/// and not at 0.
	/// </summary>
	private int currentCharacterInUse = 1;

	public GameObject BuyWithCoin;
	public GameObject BuyWithMoney;
	public GameObject BuyCoinsWithMoney;
	public GameObject ShopPlay;
	public GameObject CharacterNumberDisplay;
	public GameObject CharacterName;

	public GameObject Gift1_1000;
	public GameObject Gift2_20;
	public GameObject Gift3_200;
	public GameObject Gift4_100;
	public GameObject Gift5_1000;
	public GameObject Gift6_20;
	public GameObject Gift7_500;
	public GameObject Gift8_50;
	public GameObject GiftMain;
	public GameObject GiftFreeImage;
	public GameObject GiftTimerImage;

	public GameObject SpinnerBack;
	public GameObject SpinnerSpin;
	public GameObject SpinnerSpinFree;


	public GameObject winCoin;
	public GameObject winsmallCoin1;
	public GameObject winsmallCoin2;
	public GameObject winsmallCoin3;
	public GameObject winsmallCoin4;
	public GameObject winsmallCoin5;
	public GameObject winsmallCoin6;
	public GameObject winsmallCoin7;
	public GameObject winsmallCoin8;
	public GameObject winsmallCoin9;
	public GameObject winsmallCoin10;
	public GameObject winsmallCoin11;
	public GameObject winsmallCoin12;
	public GameObject winsmallCoin13;
	public GameObject winsmallCoin14;
	public GameObject winsmallCoin15;
	public GameObject winsmallCoin16;
	public GameObject winsmallCoin17;
	public GameObject winsmallCoin18;
	public GameObject winsmallCoin19;
	public GameObject winsmallCoin20;

	public GameObject Gift_backgound;
	public GameObject Gift_part1;
	public GameObject Gift_part2;

	public GameObject WhiteFader;

	public GameObject UnlockEffect;

	public GameObject buttonShadow1;
	public GameObject buttonShadow2;
	public GameObject buttonShadow3;
	public GameObject buttonCloud;
	public GameObject buttonSound;
	public GameObject buttonCameraFollow;

	public GameObject TextPriceForChars;
	public GameObject TextPriceOfCoins;


	public GameObject WaiterShop;

	public GameObject facebook_button;
	public GameObject twitter_button;
	public GameObject youtube_button;

	public GameObject button4_text;

	public GameObject tree1;
	public GameObject tree2;
	public GameObject tree3;
	public GameObject tree4;
	public GameObject tree5;
	public GameObject tree6;
	public GameObject tree7;
	public GameObject tree8;

	public GameObject newRecord;

	public GameObject PanelRate;

	public GameObject TutorialHand;

	public GameObject MoneyButton;

	public GameObject TimerIven;

	public GameObject handPumpGUI;

	public GameObject PanelShare;
	public GameObject GameName;
	public GameObject ScreenShotTextScore;
	public GameObject textShare;
	public GameObject coinShare;


	private bool lostFromFall = false;


	private bool musicPlaying;



	/// <summary>
	/// GetProducts returns this same array instance, so a caller that writes into an element
	/// changes the state this class sees. Its 31 slots all start as null.
	/// </summary>
	private Tuple[] products = new Tuple[31];


	private int characterToUnlock = 1;


	/// <summary>
	/// Starts true and can only become false, through SetFirstTut. There is no shown way to turn it
	/// back on.
	/// </summary>
	private bool firstTut = true;

	/// <summary>
	/// Same one-way pattern as firstTut, cleared by SetFirstPlay.
	/// </summary>
	private bool firstPlay = true;

	/// <summary>
	/// Defaults to false. Unlike the two flags above, SetCanPlayAgain can move it either way.
	/// </summary>
	private bool canPlayAgain;





	private int characterNumber = 1;


	public bool CanShowSharePanel(){
		return canShowShare;
	}


	public void SetCanShowSharePanel(bool showshare){
		canShowShare = showshare;
	}

	/// <summary>
	/// Each call adds a new AudioSource component to this GameObject, even for a clip that is
	/// already wrapped, so calling it twice for one clip gives two independent sources. Unity keeps
	/// volume in the range 0 to 1. Example: AddAudio(jumpClip, false, false, 1f) gives a one-shot
	/// source at full volume.
	/// </summary>
	public AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}







	public bool GetFirstTut(){
		return firstTut;
	}

	public void SetFirstTut(){
		firstTut = false;
	}

	/// <summary>
	/// This returns the live array itself and not a copy.
	/// </summary>
	public Tuple[] GetProducts(){
		return products;
	}

	/// <summary>
	/// One-way switch: there is no method here that sets canPutRealPrices back to false.
	/// </summary>
	public void CanPutRealProductPrices(){

		canPutRealPrices = true;

	}

	public void PressedTheGift(bool onoff){
		pressTheGift = onoff;
	}

	public void SetFirstPlay(){
		firstPlay = false;

	}

	public bool GetFirstPlay(){
		return firstPlay;
	}

	public void SetCanPlayAgain(bool trueOrFalse){
		canPlayAgain = trueOrFalse;
	}

	public bool GetCanPlayAgain(){
		return canPlayAgain;
	}



	public int GetCharacterNumberShop(){

		return characterNumber;
	}

	public int GetDistance(){

		return totalDistance;

	}


	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so rander is 0, 1 or 2, each
	/// equally likely. The three targets share y = 1 and z = -5 and differ only in x: 28.8, 30 and
	/// 31.2, which are 1.2 apart.
	/// </summary>
	private IEnumerator MoveIntroWagon()
	{

		int rander = UnityEngine.Random.Range(0,3);

		if(rander == 0){

			// Case 0 does not reset the wagon's position first, so it travels from wherever it
			// currently stands to x = 30.
			StartCoroutine(MoveTransform (  mainWagonIntro.transform , 
		        mainWagonIntro.transform.position, 
		        new Vector3(30f, 1f, -5f), 
		        6));

		}else if (rander == 1){

			// Cases 1 and 2 first snap the wagon to z = 40 in their own x column. It then moves
			// straight along z to -5 without changing x.
			mainWagonIntro.transform.position  = new Vector3(28.8f, 1f, 40f);

			StartCoroutine(MoveTransform (  mainWagonIntro.transform , 
		        mainWagonIntro.transform.position, 
		        new Vector3(28.8f, 1f, -5f), 
		        6));

		}else{

			mainWagonIntro.transform.position  = new Vector3(31.2f, 1f, 40f);

			StartCoroutine(MoveTransform (  mainWagonIntro.transform , 
			        mainWagonIntro.transform.position, 
			        new Vector3(31.2f, 1f, -5f), 
			        6));


		}

		// MoveTransform runs as its own coroutine once started, so this method finishes on the
		// next frame while the wagon keeps moving.
		yield return null;
	}	



	/// <summary>
	/// Writes one log line for success or failure and changes no state.
	/// </summary>
	private void ProcessAuthentication(bool sucess) 
	{
		if (sucess) 
		{
			Debug.Log ("Authentication sucess!");
		} 
		else 
		{
			Debug.Log ("Authentication failure!");
		}
	}


	public AudioSource GetSelectSound(){
		return selectSound;
	}
	public AudioSource GetJumpSound(){
		return jumpSound;
	}
	/// <summary>
	/// Range(0,5) gives 0 to 4, so each of the first five collision sources has a one-in-five
	/// chance. Collision6Sound never comes from here. It is returned only by
	/// GetCollisionGrassSound.
	/// </summary>
	public AudioSource GetCollisionSound(){
		int rander = UnityEngine.Random.Range(0,5);
		
			if(rander == 0){
		return Collision1Sound;
			}else if(rander == 1){
		return Collision2Sound;
			}else if(rander == 2){
		return Collision3Sound;
			}else if(rander == 3){
		return Collision4Sound;
			}else if(rander == 4){
		return Collision5Sound;
			}else{
		return Collision1Sound;
			}
	}
	public AudioSource GetCollisionGrassSound(){
		return Collision6Sound;
	}
	public AudioSource GetSpinnerSound(){
		return spinnerRollSound;
	}
	public AudioSource GetBTLjumpSound(){
		return BTLjumpSound;
	}
	public AudioSource GetBTLjump2Sound(){
		return BTLjump2Sound;
	}
	public AudioSource GetTeleportSound(){
		return teleportSound;
	}
	public AudioSource GetTankShotSound(){
		return tankShotSound;
	}
	public AudioSource GetLaserSallySound(){
		return laserSallySound;
	}
	public AudioSource GetSallyJumpSound(){
		return sallyJumpSound;
	}
	public AudioSource GetTieFighterSound(){
		return laserTieSound;
	}
	public AudioSource GetMaglevBoostSound(){
		return maglevBoostSound;
	}
	public AudioSource GetKissSound(){
		return kissSound;
	}
	public AudioSource GetBikeSound(){
		return bikeSound;
	}
	public AudioSource GetMainMusic(){
		return MainMusicSound;
	}



	/// <summary>
	/// Both counters start at 1, like the character indices, and not at 0.
	/// </summary>
	private int currentIteration = 1;

	private int currentAllMap = 1;

	private int priceChar = 1500;

	/// <summary>
	/// Starts true, so at startup a free spin is marked as available.
	/// </summary>
	private bool hasFreeSpin = true;

	/// <summary>
	/// Fills the Map layouts by writing only nonzero cells. It relies on a fresh int array being
	/// all zeros for empty cells. Because it assigns constants and never clears anything, a second
	/// call writes the same values again and leaves the layouts as they were. Row indices stay
	/// within 0..2 and column indices within 0..24. Within each map, no cell is written twice.
	/// </summary>
	void SetMaps(){

		// Map1 puts code 2 in the middle row at columns 2, 12 and 22, and code 1 in both outer
		// rows at columns 7 and 17. The codes fall every 5 columns, switching between the middle
		// row and the outer rows.
		Map1[1,2] = 2;
		Map1[1,12] = 2;
		Map1[1,22] = 2;
		
		
		Map1[0,7] = 1;
		Map1[2,7] = 1;
		Map1[0,17] = 1;
		Map1[2,17] = 1;

		Map2[0,2] = 2;
		Map2[0,7] = 2;
		Map2[1,12] = 2;
		Map2[0,17] = 2;
		
		
		
		Map2[1,2] = 1;
		Map2[2,5] = 1;
		Map2[2,10] = 1;
		Map2[2,17] = 1;
		Map2[0,22] = 1;
		Map2[1,22] = 1;
		Map2[2,22] = 1;
		
		// Here the codes are spread across different columns, for example code 2 at [0,2] and
		// [2,2] with code 1 at [1,3], instead of sitting in one column.
		Map3[0,2] = 2;
		Map3[1,3] = 1;
		Map3[2,2] = 2;

		
		Map3[1,10] = 2;
		Map3[2,10] = 1;
		
		Map3[0,15] = 2;
		Map3[2,15] = 1;
		
		Map3[1,18] = 1;
		
		Map3[2,19] = 2;
		
		Map3[0,22] = 2;
		Map3[2,24] = 1;
		Map4[2,1] = 1;
		
		Map4[1,3] = 1;
		
		Map4[0,5] = 1;
		Map4[1,7] = 1;
		Map4[2,8] = 1;
		
		Map4[0,12] = 2;
		Map4[2,12] = 2;
		Map4[1,12] = 1;
		
		Map4[0,17] = 1;
		Map4[1,17] = 1;
		
		
		Map4[0,20] = 2;
		Map4[1,20] = 2;
		Map4[2,20] = 1;
		
		
		// Map5 fills all three rows with code 1 at columns 0, 3 and 6. Those columns have no empty
		// lane.
		Map5[0,0] = 1;
		Map5[1,0] = 1;
		Map5[2,0] = 1;
		
		Map5[0,3] = 1;
		Map5[1,3] = 1;
		Map5[2,3] = 1;
		
		Map5[0,6] = 1;
		Map5[1,6] = 1;
		Map5[2,6] = 1;
		
		Map5[0,11] = 2;
		Map5[2,11] = 2;
		
		Map5[0,14] = 1;
		Map5[1,14] = 1;
		
		Map5[2,17] = 2;
		
		Map5[2,20] = 1;
		Map5[1,21] = 1;
		
		Map5[0,22] = 1;
		Map5[1,23] = 1;
		Map5[2,24] = 1;
		
		
		Map6[0,2] = 2;
		Map6[1,4] = 2;

		
		Map6[1,10] = 2;
		
		Map6[0,14] = 2;
		Map6[2,14] = 2;
		
		Map6[1,20] = 2;
		
		Map6[0,22] = 2;
		Map6[2,22] = 2;
		
		Map6[2,3] = 1;
		Map6[2,8] = 1;
		
		Map6[1,17] = 1;
		
		
		Map7[0,3] = 2;
		Map7[2,6] = 2;

		
		Map7[1,13] = 2;
		
		Map7[0,21] = 2;
		Map7[2,22] = 2;
		
		Map7[1,3] = 1;
		Map7[2,3] = 1;

		Map7[0,7] = 1;
		Map7[1,7] = 1;

		Map7[0,11] = 1;
		Map7[2,11] = 1;
		Map7[0,15] = 1;
		Map7[2,15] = 1;
		
		Map7[1,18] = 1;
		Map7[2,18] = 1;
		
		Map7[1,22] = 1;
		
		
		// Map8 uses only code 2. The codes follow the same five-column switching pattern as Map1:
		// middle row at 2, 12 and 22, outer rows at 7 and 17.
		Map8[1,2] = 2;
		Map8[0,7] = 2;
		Map8[2,7] = 2;

		
		Map8[1,12] = 2;
		
		Map8[0,17] = 2;
		Map8[2,17] = 2;

		
		Map8[1,22] = 2;
		
		Map9[2,6] = 2;
		Map9[2,14] = 2;
		
		Map9[0,17] = 2;
		
		Map9[2,22] = 2;
		
		
		Map9[2,0] = 1;
		

		Map9[0,2] = 1;
		Map9[1,4] = 1;
		
		Map9[0,6] = 1;
		Map9[1,8] = 1;
		
		Map9[0,10] = 1;
		Map9[1,12] = 1;
		Map9[0,14] = 1;
		
		Map9[1,17] = 1;
		Map9[0,22] = 1;
		Map9[1,22] = 1;


		Map10[1,3] = 2;
		Map10[0,11] = 2;

		
		Map10[2,13] = 2;
		
		Map10[1,21] = 2;
		
		Map10[0,3] = 1;
		Map10[2,3] = 1;

		Map10[0,7] = 1;
		Map10[1,7] = 1;
		Map10[2,7] = 1;

		Map10[1,14] = 1;
		
		Map10[1,18] = 1;
		
		
		Map10[0,21] = 1;
		Map10[2,21] = 1;

		Map10[1,24] = 1;
		
		
		// Code 4 appears only in Map11 to Map14, and there always in the middle row (row 1). For
		// example, Map12 has it at columns 4, 11 and 19.
		Map11[1,4] = 4;
		
		Map11[1,20] = 4;
		
		Map11[2,11] = 2;
		Map11[0,14] = 2;
		
		Map11[0,6] = 1;
		
		
		Map11[1,7] = 1;
		Map11[2,8] = 1;

		
		Map11[1,12] = 1;
		
		Map11[1,17] = 1;
		Map12[1,4] = 4;
		
		Map12[1,11] = 4;

		Map12[1,19] = 4;
		
		Map12[2,0] = 1;
		Map12[0,2] = 1;

		
		Map12[2,7] = 1;
		Map12[0,8] = 1;
		Map12[0,15] = 1;
		Map12[2,15] = 1;
		
		Map12[0,23] = 1;
		Map12[2,23] = 1;
		
		Map12[1,15] = 2;
		
		
		Map13[1,7] = 4;

		Map13[1,20] = 4;
		
		Map13[2,3] = 2;
		
		Map13[0,11] = 2;
		Map13[2,11] = 2;
		
		Map13[1,16] = 2;
		
		Map13[1,2] = 1;
		Map13[0,3] = 1;
		
		Map13[0,24] = 1;
		Map13[1,24] = 1;
		Map13[2,24] = 1;


		Map14[1,7] = 4;
		
		Map14[1,17] = 4;
		
		

		Map14[1,3] = 2;
		
		Map14[1,13] = 2;
		
		Map14[0,21] = 2;
		Map14[2,21] = 2;

		
		Map14[0,5] = 1;
		Map14[2,5] = 1;
		
		Map14[0,11] = 1;
		Map14[2,11] = 1;
		

		Map14[1,19] = 1;
		
		
		// Code 5 appears only in Map15 to Map17, and always in the last column, 24. Map15 sets it
		// in row 0, Map16 in rows 0 and 2, and Map17 in rows 0 and 1.
		Map15[0,24] = 5;
		
		Map15[2,22] = 2;
		Map15[1,20] = 2;


		
		Map15[1,11] = 2;
		
		Map15[1,16] = 1;
		
		Map15[2,16] = 1;
		
		Map15[2,10] = 1;
		
		
		Map15[1,7] = 1;
		
		Map15[2,4] = 1;
		
		Map15[1,1] = 1;
		
		Map16[0,24] = 5;
		Map16[2,24] = 5;
		
		Map16[1,22] = 2;
		
		Map16[1,13] = 2;
		
		Map16[1,2] = 2;
		
		
		
		Map16[1,19] = 1;
		Map16[1,16] = 1;
		Map16[1,10] = 1;
		Map16[1,7] = 1;
		
		Map17[0,24] = 5;
		Map17[1,24] = 5;
		
		Map17[2,20] = 1;
		Map17[2,0] = 1;

		
		Map17[2,14] = 2;
		Map17[2,6] = 2;


		Map18[1,21] = 2;
		
		Map18[1,14] = 2;
		
		Map18[1,8] = 2;
		Map18[1,2] = 2;
		
		// Map18 closes with code 1 across all three rows of column 24. Before that it puts code 1
		// in both outer rows every four columns, from 4 to 20.
		Map18[0,24] = 1;
		Map18[1,24] = 1;
		Map18[2,24] = 1;
		
		
		Map18[0,20] = 1;
		Map18[2,20] = 1;
		

		Map18[0,16] = 1;
		Map18[2,16] = 1;
		
		
		
		Map18[0,12] = 1;
		Map18[2,12] = 1;
		
		Map18[0,8] = 1;
		Map18[2,8] = 1;
		
		Map18[0,4] = 1;
		Map18[2,4] = 1;
		
		// Map19 mirrors Map1 with the codes swapped: code 2 fills the outer rows where code 1
		// fills the middle row, and the reverse, every five columns from 2 to 22.
		Map19[0,2] = 2;
		Map19[2,2] = 2;
		
		Map19[1,7] = 2;
		
		
		Map19[0,12] = 2;
		Map19[2,12] = 2;
		Map19[1,17] = 2;
		Map19[0,22] = 2;
		Map19[2,22] = 2;
		
		
		Map19[1,22] = 1;
		
		Map19[0,17] = 1;
		Map19[2,17] = 1;

		Map19[1,12] = 1;
		
		Map19[0,7] = 1;
		Map19[2,7] = 1;
		Map19[1,2] = 1;


		// Map20 has a single nonzero cell, code 1 at row 0, column 12. Every other cell stays 0.
		Map20[0,12] = 1;


	}
}
