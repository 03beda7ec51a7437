/*
 * Lays out the opening stretch of the level by walking grid rows 50 to 199 of MapGridForObstacles
 * and moving pooled objects onto each row, as a coroutine that pauses about a tenth of a second
 * after every row. Each cell value picks what goes there: 1 an obstacle, 2 a passenger or coal
 * wagon chosen at random, 4 in the middle lane a road, 5 a main track, and side scenery is added
 * on rows where IsDivide8 holds. Coin runs are tied to lanes: IsDivide25 rows mark one lane and a
 * pattern number, and a later obstacle or wagon in that lane whose kind matches the number gets
 * the coins. Every pool is indexed by a local counter that starts at 0 each pass, and lanes 0, 1
 * and 2 map to x -1.2, 0 and 1.2 throughout. Coal wagons rewrite their grid cell from 2 to 3, so
 * this pass changes the grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour
{ 
	#region Map generation & render
	/// <summary>
	/// Renders the first map.
	/// enumerator that process the Map generation.
	/// </summary>
	/// <returns>IEnumerator to process.</returns>
	IEnumerator RenderFirstMap()
	{
			// Under Unity's coroutine rules, code up to the first yield runs inside
			// StartCoroutine; yielding here first moves all placement to the next frame, so
			// whatever the caller does after starting the coroutine in that same frame happens
			// before any object is moved.
			yield return null;
			// Each pool's counter only grows, so each pool needs one entry per piece placed in this
			// pass.
			int obstacleCounter = 0;
			// wagonCounter indexes PoolOfWagons1 and coalWagonCounter indexes PoolOfWagonsCoal1;
			// each wagon cell picks one or the other at random, so neither count is known until
			// the pass ends.
			int wagonCounter = 0;
			int coalWagonCounter = 0;
			// roadCounter indexes PoolOfRoads1, and mainTrackCounter indexes PoolOfMainTracks1
			// with one entry per lane cell holding 5, not one per row.
			int roadCounter = 0;
			int mainTrackCounter = 0;
			
			// The one treeCounter serves both PoolOfCactus1 and PoolOfTrees1; cactuMode is read at
			// each placement and decides which pool the index goes into.
			int treeCounter = 0;
			
			// putOn1, putOn2 and putOn3 are the pending-coin flags for lanes 0, 1 and 2 (x -1.2, 0
			// and 1.2); they are set by the IsDivide25 draw and cleared only when a coin run is
			// placed in that lane.
			bool putOn1 = false;
			bool putOn2 = false;
			bool putOn3 = false;
		
			// whereToPut is the lane index from the last draw; it is read only right after the
			// draw, to set one flag.
			int whereToPut = 0;
		
			// typeOfCoin selects the coin pattern and the kind of piece that can carry it: 1 an
			// obstacle (three coins), 2 a passenger wagon (four coins), 3 a coal wagon (six coins
			// in an arch). It is 0 until the first draw, so no pattern matches before then.
			int typeOfCoin = 0;
			// counterCoin indexes PoolOfCoinCollider1 and PoolOfCoins1 together, so a coin's
			// collider and its visible piece share one index; each run adds 3, 4 or 6 to it.
			int counterCoin = 0;
		
		// forLeft alternates scenery between the left side (negative x) and the right side,
		// starting on the left; it flips only when a piece is actually placed.
		bool forLeft = true;

			// Rows 50 to 199, 150 in all, so the grid's second dimension must reach index 199.
			// Grid row i is also the world z of everything placed on that row.
			for (int i = 50; i < 200; i++)
			{
				// A lane and a coin pattern are drawn only when IsDivide25(i) holds. A lane flag
				// stays set until an obstacle in that lane matches typeOfCoin, so several flags
				// can be pending at once. A later draw overwrites typeOfCoin for all of them.
				if(IsDivide25(i))
				{
					//Division Obstacles, Coins setting
					whereToPut = Random.Range(0, 3);
					// Integer Random.Range excludes its upper bound, so whereToPut is 0, 1 or 2
					// and typeOfCoin is 1, 2 or 3. Example: a draw of 1 and 3 sets putOn2 and
					// waits for a coal wagon in the middle lane.
					typeOfCoin = Random.Range(1 , 4);
					
					// The three ifs set at most one flag per draw and leave the other flags as
					// they were.
					if(whereToPut == 0)
					{
						putOn1 = true;
					}
					if(whereToPut == 1)
					{
						putOn2 = true;
					}
					if(whereToPut == 2)
					{
						putOn3 = true;
					}
				}

				// Division Tree and Cactus
				if(IsDivide8(i) && MapGridForObstacles[1,i] != 1)
				{
					if(forLeft)
					{
						// Cactus pieces sit at y 0.6 and trees at y 0.9; only the transform is
						// moved, and unlike roads no SetActive call is made for scenery.
						if(cactuMode){
						// x is random between -2.5 and -5, outside the left lane at -1.2, and z is
						// the row number.
						PoolOfCactus1[treeCounter].transform.position = new Vector3(Random.Range(-2.5f,-5),0.6f,i);
							treeCounter ++;
							forLeft = false;
						}else{
						// Tree branch: same x range as the cactus, higher y; both branches advance
						// treeCounter and flip forLeft.
						PoolOfTrees1[treeCounter].transform.position = new Vector3(Random.Range(-2.5f,-5),0.9f,i);
							treeCounter ++;
							forLeft = false;
						}
					}
					else
					{
						if(cactuMode){
						// The right side mirrors the left: x between 2.5 and 5, outside the right
						// lane at 1.2.
						PoolOfCactus1[treeCounter].transform.position = new Vector3(Random.Range(2.5f,5),0.6f,i);
							treeCounter ++;
							forLeft = true;
						}
						else{
						PoolOfTrees1[treeCounter].transform.position = new Vector3(Random.Range(2.5f,5),0.9f,i);
							treeCounter ++;
							forLeft = true;
						}
					}
				}

				//Every Road
				if(!isLowerAndroidPhone && MapGridForObstacles[1,i] == 4)
				{
					// Roads are checked only in the middle lane and placed at x 0. On
					// isLowerAndroidPhone they are skipped entirely and roadCounter stays 0.
					PoolOfRoads1[roadCounter].transform.position = new Vector3(0 , 0 , i);
					// The road is activated after it is moved and before SetCarsRunning, so the
					// RoadControl call reaches an active object already in its new place.
					PoolOfRoads1[roadCounter].SetActive(true);
					PoolOfRoads1[roadCounter].GetComponent<RoadControl>().SetCarsRunning();
					roadCounter ++;
				}

				//Left MainTrack
				if( MapGridForObstacles[0,i] == 5)
				{
					// StopCoroutineNow comes before SetActivate and the move. mainTrackCounter is shared
					// by all three lanes, so one row can use up to three entries of
					// PoolOfMainTracks1.
					PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
					PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
					// Tracks are placed by transform at y 1 with x -1.2 for lane 0; the middle and
					// right branches differ only in x (0 and 1.2).
					PoolOfMainTracks1[mainTrackCounter].transform.position = new Vector3(-1.2f , 1 , i);
					// EnableMeshCollidersOnObject runs after the move for each track, obstacle and
					// wagon, but not for roads or scenery.
					EnableMeshCollidersOnObject(PoolOfMainTracks1[mainTrackCounter]);
					mainTrackCounter ++;
				}
				//Middle MainTrack
				if( MapGridForObstacles[1,i] == 5)
				{
					PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
					PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
					PoolOfMainTracks1[mainTrackCounter].transform.position = new Vector3(0 , 1 , i);
					EnableMeshCollidersOnObject(PoolOfMainTracks1[mainTrackCounter]);
					mainTrackCounter ++;
				}
				//Right MainTrack
				if( MapGridForObstacles[2,i] == 5)
				{
					PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
					PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
					PoolOfMainTracks1[mainTrackCounter].transform.position = new Vector3(1.2f , 1 , i);
					EnableMeshCollidersOnObject(PoolOfMainTracks1[mainTrackCounter]);
					mainTrackCounter ++;
				}


				//First Track Wagons
				if(MapGridForObstacles[0,i] == 1)
				{
					//Setting Coins
					if(putOn1)
					{
						// Example: a draw of lane 0 and type 1, then an obstacle at row 75 in lane
						// 0, gives coins at z 74, 75 and 76, all at x -1.2 and y 2, and
						// counterCoin grows by 3. An obstacle here while typeOfCoin is 2 or 3
						// leaves the flag set.
						if(typeOfCoin == 1)
						{
							// The flag is cleared before placing, so one draw yields at most one
							// coin run in this lane; a later matching obstacle gets none until the
							// next draw.
							putOn1 = false;
							
							// Colliders are moved through the rigidbody with TransformDirection of
							// GameManager's transform, which applies only its rotation, while the
							// visible coin gets the raw vector; the two line up when that
							// transform is unrotated.
							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i-1));
							// SetStats gets 1 and the same index the visible coin uses in
							// PoolOfCoins1.
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i-1);
							// The coin's renderer is switched on here; nothing in this method
							// turns coins off.
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;
							
							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;
							
							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i+1));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i+1);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;
						}
					}

					// obstacleCounter is shared by the three lanes, so one row can take up to three
					// obstacles. Value-1 obstacles sit at y 0.5, below the wagons at y 1.
					PoolOfObstacles1[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 0.5f , i));
					EnableMeshCollidersOnObject(PoolOfObstacles1[obstacleCounter]);
					obstacleCounter ++;
				}

				//Second Track Wagons
				if(MapGridForObstacles[1,i] == 1)
				{
					//Setting Coins
					if(putOn2)
					{
						// Middle-lane copy of the type 1 run at x 0, cleared through putOn2.
						if(typeOfCoin == 1)
						{
							putOn2 = false;

							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i-1));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i-1);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;

							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;

							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i+1));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i+1);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;
						}
					}

					// Middle-lane obstacle at x 0; it takes the next obstacleCounter entry after
					// any lane 0 obstacle on the same row.
					PoolOfObstacles1[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(0, 0.5f , i));
					EnableMeshCollidersOnObject(PoolOfObstacles1[obstacleCounter]);
					obstacleCounter ++;
				}
				
				//Third Track Wagons
				if(MapGridForObstacles[2,i] == 1)
				{
					//Setting Coins
					if(putOn3)
					{
						// Right-lane copy of the type 1 run at x 1.2, cleared through putOn3.
						if(typeOfCoin == 1)
						{
							putOn3 = false;

							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i-1));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i-1);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;

							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;

							PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i+1));
							PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
							PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i+1);
							PoolOfCoins1[counterCoin].renderer.enabled = true;
							counterCoin ++;
						}
					}

					PoolOfObstacles1[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f ,0.5f , i));
					EnableMeshCollidersOnObject(PoolOfObstacles1[obstacleCounter]);
					obstacleCounter ++;
				}


				//First Track Passengers
				if(MapGridForObstacles[0,i] == 2)
				{
					// passOrCoal is 0 or 1 with equal chance, drawn afresh for each lane cell
					// holding 2, so one row can mix passenger and coal wagons.
					int passOrCoal = Random.Range(0,2);
				
					if(passOrCoal == 0)
					{
						//Setting Coins
						if(putOn1)
						{
							// Type 2 needs a passenger wagon: if a coal wagon is drawn instead,
							// the flag stays set and waits for a later match.
							if(typeOfCoin == 2)
							{
								putOn1 = false;
							
								// Four coins at y 2 over z i-2 to i+1; with the wagon at row 100
								// they land at 98, 99, 100 and 101, one row further back than the
								// obstacle run starts.
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i-2));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i-2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i-1 ));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i-1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i );
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i+1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i+1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							}
						}

						// The passenger wagon uses wagonCounter. Coal wagons use coalWagonCounter, so the two
						// kinds draw from separate pools.
						PoolOfWagons1[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 1f , i));
						EnableMeshCollidersOnObject(PoolOfWagons1[wagonCounter]);
						wagonCounter ++;
					}
					
					else
					{
						//Setting Coins
						if(putOn1)
						{
							// Type 3 needs a coal wagon in lane 0; a passenger wagon drawn here
							// leaves a type 3 flag pending.
							if(typeOfCoin == 3)
							{
								putOn1 = false;
								
								// Six coins from z i-3 to i+2 with heights 2, 3, 3, 3, 3, 2, an
								// arch over the wagon. With the wagon at row 120 the coins sit at
								// z 117 (y 2), 118 to 121 (y 3) and 122 (y 2), and counterCoin
								// grows by 6.
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 ,i-3));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i-3);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 3 ,i-2 ));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 3 , i-2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 3 ,i-1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 3 , i-1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f ,3 ,i));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 3 , i);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 3 ,i+1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 3 , i+1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;

								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f , 2 , i+2));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f , 2 , i+2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							}
						}

						// The cell changes from 2 to 3 in the shared grid, so after this pass coal
						// wagon cells read 3 while passenger wagon cells still read 2; this lane's
						// value-2 check has already run for this row, so it is not hit again.
						MapGridForObstacles[0,i] = 3;
						// Coal wagons sit at y 1 like passenger wagons but come from
						// PoolOfWagonsCoal1 through coalWagonCounter.
						PoolOfWagonsCoal1[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f  , 1f , i ));
						EnableMeshCollidersOnObject(PoolOfWagonsCoal1[coalWagonCounter]);
						coalWagonCounter ++;
					}
				}
				
				//Second Track Passengers
				if(MapGridForObstacles[1,i] == 2)
				{
					// The middle lane draws its own passOrCoal, independent of lane 0's draw on
					// the same row.
					int passOrCoal = Random.Range(0,2);
					if(passOrCoal == 0)
					{
						//Setting Coins
						if(putOn2)
						{
							if(typeOfCoin == 2)
							{
								putOn2 = false;

								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i-2));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i-2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i-1 ));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i-1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0, 2 ,i));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i );
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i+1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0, 2 , i+1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							}
						}
						
						// Middle-lane passenger wagon at x 0.
						PoolOfWagons1[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(0   , 1f, i  ));
						EnableMeshCollidersOnObject(PoolOfWagons1[wagonCounter]);
						wagonCounter ++;
					}
					
					else
					{
						//Setting Coins
						if(putOn2)
						{
							// Middle-lane six-coin arch at x 0, cleared through putOn2.
							if(typeOfCoin == 3)
							{
								putOn2 = false;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 ,i-3));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i-3);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 3 ,i-2 ));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 3 , i-2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0, 3 ,i-1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0, 3 , i-1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0, 3 ,i));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 3 , i );
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 3 ,i+1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 3 , i+1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;

								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0 , 2 , i+2));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(0 , 2 , i+2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							}
						}

						// The middle-lane coal cell becomes 3 in the grid, as in lane 0.
						MapGridForObstacles[1,i] = 3;
						PoolOfWagonsCoal1[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(0 , 1f, i  ));
						EnableMeshCollidersOnObject(PoolOfWagonsCoal1[coalWagonCounter]);
						coalWagonCounter ++;
					}
				}
				
				//Third Track Passengers
				if(MapGridForObstacles[2,i] == 2)
				{
					// The right lane draws its own passOrCoal as well.
					int passOrCoal = Random.Range(0,2);
					if(passOrCoal == 0)
					{
						//Setting Coins
						if(putOn3)
						{
							// Right-lane four-coin run at x 1.2, cleared through putOn3.
							if(typeOfCoin == 2)
							{
								putOn3 = false;
																
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i-2));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i-2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i-1 ));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i-1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2 ,i));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i );
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i+1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2 , i+1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							}
						}
						
						PoolOfWagons1[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,1f,i  ));
						EnableMeshCollidersOnObject(PoolOfWagons1[wagonCounter]);
						wagonCounter ++;
					}
					
					else
					{
						//Setting Coins
						if(putOn3)
						{
							// Right-lane six-coin arch at x 1.2.
							if(typeOfCoin == 3)
							{
								putOn3 = false;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 ,i-3));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i-3);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 3 ,i-2 ));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 3 , i-2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 3 ,i-1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 3 , i-1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 3 ,i));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 3 , i );
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
								
								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 3 ,i+1));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 3 , i+1);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;

								PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f , 2 , i+2));
								PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1,counterCoin);
								PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f , 2 , i+2);
								PoolOfCoins1[counterCoin].renderer.enabled = true;
								counterCoin ++;
							}
						}

						// The right-lane coal cell becomes 3 in the grid.
						MapGridForObstacles[2,i] = 3;
						PoolOfWagonsCoal1[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3( 1.2f , 1f , i ));
						EnableMeshCollidersOnObject(PoolOfWagonsCoal1[coalWagonCounter]);
						coalWagonCounter ++;
					}
				}
				// The row's wait counts in locals, not in the fields i and rate that GameManager's
				// other waits count in, so laying the map neither shortens nor stretches those.
				float rate = 10.0f, waited = 0.0f;
				// waited rises by deltaTime times rate, so each grid row holds for about 1/rate
				// seconds. With rate 10 at 60 fps each frame adds about 0.167, so a row takes
				// about six frames and rows 50 to 199 take roughly 15 seconds in all.
				while ( waited < 1.0 )
				{
					// Time.deltaTime is the length of the last frame, so the wait follows real
					// frame time; a frame of 0.1 seconds or longer finishes the wait in one step.
					waited += ( Time.deltaTime * rate );
					// Yielding null resumes on the next frame, so waited is checked once per
					// frame; the next row starts its own count from 0.
					yield return null;
				}
			}
	}
	#endregion
}
