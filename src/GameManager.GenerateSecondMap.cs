/*
 * Moves pooled scenery, obstacles, trains, roads, coins and one pig into place for a 200-row
 * stretch of track, reading lane contents from the shared MapGridForObstacles grid. Lanes 0, 1 and
 * 2 sit at x = -1.2, 0 and 1.2, and row i lands at z = i + 100*(currentPosition-1), with most
 * pieces placed one unit earlier at z - 1. Each pool has its own counter that starts at zero on
 * every call and only grows, so each pool must hold at least as many objects as the grid asks for.
 * Coin runs are drawn ahead of time and wait in per-lane flags until a matching obstacle turns up
 * in that lane. The method is a coroutine that yields after each row, so it only runs when driven
 * by StartCoroutine or a similar iterator, and the grid must be filled before it starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Runs for about 200 short waits, placing one grid row per wait; currentPosition picks the
	/// 100-unit block, so currentPosition 1 starts at z 0 and currentPosition 3 starts at z 200.
	/// </summary>
	private IEnumerator GenerateSecondMap(int currentPosition)
	{
		// Next free index into PoolOfObstacles2; it grows by one for each grid cell equal to 1,
		// and there is no bounds check, so running past the pool's length throws
		// IndexOutOfRangeException and ends the coroutine.
		int obstacleCounter = 0;
		// Next free index into PoolOfWagons2 and PoolOfWagonsCoal2 in turn; each freight cell
		// takes one of the two, chosen at random.
		int wagonCounter = 0;
		int coalWagonCounter = 0;
		// Side for the next roadside tree or cactus; it flips after every placement, so the
		// decorations alternate left, right, left.
		bool forLeft = true;
		
		
		// Next free index into PoolOfMainTracks2, shared by all three lanes, so a row with a 5 in
		// every lane uses three pooled tracks.
		int mainTrackCounter = 0;
		
		// Lane, from 0 to 2, chosen for the most recently drawn coin run.
		int whereToPut = 0;
		// Obstacle kind a pending coin run must match: 1 for a barrier, 2 for a plain wagon, 3 for
		// a coal wagon (Random.Range with int bounds excludes the upper bound, so 1..3).
		int typeOfCoin = 0;
		
		// Pending coin flags, one per lane. A draw only sets a flag and a matching placement
		// clears it, so an unmatched flag carries forward and can later pair with whatever
		// typeOfCoin the next draw leaves behind.
		bool putOn1 = false;
		bool putOn2 = false;
		bool putOn3 = false;
		
		// Index shared by PoolOfCoinCollider2 and PoolOfCoins2, so the collider and the visible
		// coin at the same index always move together; a run takes 3, 4 or 6 entries.
		int counterCoin = 0;
		
		// Next free index into PoolOfRoads2; it only grows when road placement is enabled.
		int roadCounter = 0;
		
		// Shared by PoolOfTrees2 and PoolOfCactus2, so whichever pool cactuMode picks is indexed
		// by the total count of decorated rows so far.
		int treeCounter = 0;
		
		// Limits the pig to at most one placement attempt per call.
		bool alreadyAnimal = false;
		
		for (int i = 0; i < 200; i++)
		{ 
			// Integer Range(1, 20) yields 1..19, so each row has about a 1-in-19 chance to try
			// placing the pig until one attempt has been made.
			int willHaveAnimal = Random.Range (1, 20);
			if (willHaveAnimal == 1 && !alreadyAnimal)
			{
				// Set before the lane check below, so if the chosen lane is not empty the pig is
				// not moved at all and no later row tries again.
				alreadyAnimal = true;
				// The pig is only moved when the randomly chosen lane holds 0 in this row's grid
				// cell.
				int whereToPutAnimal = Random.Range(0,3);
				if (MapGridForObstacles [0, i] == 0 && whereToPutAnimal == 0)
				{
					animalPig.renderer.enabled = true;
					// Gives the pig a random yaw from -50 to 49 degrees (int Range excludes 50),
					// applied with a zero duration.
					iTween.RotateTo(animalPig, new Vector3(0, Random.Range (-50, 50), 0), 0);
					// Example: currentPosition 2 and row 10 put the pig at z = 10 + 100 - 1 = 109
					// in the left lane.
					animalPig.transform.position = new Vector3(-1.2f, 0.5f, i + 100*(currentPosition-1) - 1);		
				}
				if (MapGridForObstacles [1, i] == 0 && whereToPutAnimal == 1)
				{
					animalPig.renderer.enabled = true;
					iTween.RotateTo(animalPig, new Vector3(0, Random.Range (-50, 50), 0), 0);
					animalPig.transform.position = new Vector3(0, 0.5f, i + 100*(currentPosition-1) - 1);		
				}
				if (MapGridForObstacles [2, i] == 0 && whereToPutAnimal == 2)
				{
					animalPig.renderer.enabled = true;
					iTween.RotateTo(animalPig, new Vector3(0, Random.Range (-50, 50), 0), 0);
					animalPig.transform.position = new Vector3(1.2f, 0.5f, i + 100*(currentPosition-1) - 1);		
				}
			}
			// Draws a new coin run on rows that IsDivide25 accepts; the run is only laid when a
			// later row in the chosen lane has an obstacle of the drawn kind.
			if (IsDivide25(i))
			{
				// Range(0,3) gives 0, 1 or 2, matching lanes left, middle and right.
				whereToPut = Random.Range(0,3);
				typeOfCoin = Random.Range (1, 4);
				if (whereToPut == 0)
				{
					putOn1 = true;
				}
				if (whereToPut == 1)
				{
					putOn2 = true;
				}
				if (whereToPut == 2)
				{
					putOn3 = true;
				}

			}
			
			// Decorates rows that IsDivide8 accepts, except when the middle lane holds a barrier
			// (1) in this row.
			if (IsDivide8(i) && MapGridForObstacles[1, i] != 1)
			{
				if (forLeft)
				{
					// cactuMode chooses the cactus pool at height 0.6 instead of the tree pool at
					// height 0.9; both use x between 2.5 and 5 units off the track.
					if(cactuMode)
					{
						// Left side: x is drawn from the -2.5 to -5.0 range.
						PoolOfCactus2[treeCounter].transform.position = new Vector3(Random.Range (-2.5f, -5.0f), 0.6f, i + 100*(currentPosition-1) - 1);
						treeCounter++;
						forLeft = false;
					}
					else
					{
						PoolOfTrees2[treeCounter].transform.position = new Vector3(Random.Range (-2.5f, -5.0f), 0.9f, i + 100*(currentPosition-1) - 1);
						treeCounter++;
						forLeft = false;
					}
					
				}
				else
				{
					if(cactuMode)
					{
						// Right side: x is drawn from the 2.5 to 5.0 range.
						PoolOfCactus2[treeCounter].transform.position = new Vector3(Random.Range (2.5f, 5.0f), 0.6f, i + 100*(currentPosition-1) - 1);
						treeCounter++;
						forLeft = true;
					}
					else
					{
						PoolOfTrees2[treeCounter].transform.position = new Vector3(Random.Range (2.5f, 5.0f), 0.9f, i + 100*(currentPosition-1) - 1);
						treeCounter++;
						forLeft = true;
					}
				}
			}
			
			// Roads are skipped entirely when isLowerAndroidPhone is set, and then PoolOfRoads2 is
			// never touched.
			if (!isLowerAndroidPhone)
			{
				// Only the middle lane is tested for 4, so a road row takes one pooled road,
				// centred at x 0 across the track.
				if (MapGridForObstacles[1,i] == 4)
				{
					PoolOfRoads2[roadCounter].transform.position = new Vector3(0,0,i + 100*(currentPosition-1) - 1);
					// The pooled road is activated before SetCarsRunning is called on its
					// RoadControl.
					PoolOfRoads2[roadCounter].SetActive (true);
					PoolOfRoads2[roadCounter].GetComponent<RoadControl>().SetCarsRunning ();
					roadCounter++;
				}
			}
			
			//TREM DE PASSAGEIROS
			if (MapGridForObstacles[0,i] == 5)
			{
				// The reused track's MoveMainTrain routine is stopped and reactivated before the
				// track is moved, and its mesh colliders are turned back on afterwards; left lane
				// at x -1.2, height 1.
				PoolOfMainTracks2[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
				PoolOfMainTracks2[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
				PoolOfMainTracks2[mainTrackCounter].transform.position = new Vector3(-1.2f,1,i + 100*(currentPosition-1) - 1);
				EnableMeshCollidersOnObject(PoolOfMainTracks2[mainTrackCounter]);
				mainTrackCounter++;
			}
			// Same passenger-track placement for the middle lane at x 0.
			if (MapGridForObstacles[1,i] == 5)
			{
				PoolOfMainTracks2[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
				PoolOfMainTracks2[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
				PoolOfMainTracks2[mainTrackCounter].transform.position = new Vector3(0,1,i + 100*(currentPosition-1) - 1);
				EnableMeshCollidersOnObject(PoolOfMainTracks2[mainTrackCounter]);
				mainTrackCounter++;
			}
			// Same passenger-track placement for the right lane at x 1.2.
			if (MapGridForObstacles[2,i] == 5)
			{
				PoolOfMainTracks2[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
				PoolOfMainTracks2[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
				PoolOfMainTracks2[mainTrackCounter].transform.position = new Vector3(1.2f,1,i + 100*(currentPosition-1) - 1);
				EnableMeshCollidersOnObject(PoolOfMainTracks2[mainTrackCounter]);
				mainTrackCounter++;
			}
			
			if (MapGridForObstacles [0, i] == 1)		//FAZ AS COLISOES DE BARREIRA
			{	
				// A pending type-1 run in this lane becomes three coins at height 2, spaced one
				// unit apart and centred on the barrier: z - 1, z and z + 1, where z = i +
				// 100*(currentPosition-1).
				if(putOn1 && typeOfCoin == 1)
				{
					putOn1 = false;
					// TransformDirection only rotates the vector by this object's rotation,
					// ignoring its position and scale, so the collider matches the coin's plain
					// world position only while GameManager is unrotated.
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 1));
					// Passes 2 and the coin's own pool index to the collider's stats, tying the
					// collider to the PoolOfCoins2 entry with the same index.
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 1);
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
					
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1)));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1));
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
					
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) + 1));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) + 1);
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
				}
				
				// Barriers sit at the row's z with no -1 offset, one unit past where trees, roads,
				// tracks and the pig for the same row are placed.
				PoolOfObstacles2[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,0.5f,i + 100*(currentPosition-1)));
				EnableMeshCollidersOnObject(PoolOfObstacles2[obstacleCounter]);
				obstacleCounter++;
			}
			if (MapGridForObstacles [1, i] == 1)
			{	
				// Middle-lane version of the type-1 coin run, at x 0.
				if(putOn2 && typeOfCoin == 1)
				{
					putOn2 = false;
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) - 1));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) - 1);
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
					
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1)));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1));
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
					
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) + 1));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) + 1);
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
				}
				
				// Middle-lane barrier, placed like the left one.
				PoolOfObstacles2[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(0,0.5f,i + 100*(currentPosition-1)));
				EnableMeshCollidersOnObject(PoolOfObstacles2[obstacleCounter]);
				obstacleCounter++;
			}
			if (MapGridForObstacles [2, i] == 1)
			{	
				// Right-lane version of the type-1 coin run, at x 1.2.
				if(putOn3 && typeOfCoin == 1)
				{
					putOn3 = false;
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) - 1));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) - 1);
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
					
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1)));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1));
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
					
					PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) + 1));
					PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
					PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) + 1);
					PoolOfCoins2[counterCoin].renderer.enabled = true;
					counterCoin++;
				}
				
				// Right-lane barrier, placed like the left one.
				PoolOfObstacles2[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,0.5f,i+ 100*(currentPosition-1)));
				EnableMeshCollidersOnObject(PoolOfObstacles2[obstacleCounter]);
				obstacleCounter++;
			}
			
			
			//TREM DE CARGA		
			if (MapGridForObstacles [0, i] == 2)
			{
				// Range(0,2) yields 0 or 1, so each freight cell is an even toss between a plain
				// wagon (0) and a coal wagon (1).
				int passOrCoal = Random.Range (0,2);
				if (passOrCoal == 0)
				{
					// A pending type-2 run becomes four coins at height 2, from z - 2 to z + 1,
					// over the plain wagon placed at z.
					if(putOn1 && typeOfCoin == 2)
					{
						putOn1 = false;
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1)));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1));
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) + 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) + 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
					}
					
					// Plain wagons sit at height 1, and their mesh colliders are turned back on
					// after the move.
					PoolOfWagons2[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,1,i + 100*(currentPosition-1)));
					EnableMeshCollidersOnObject(PoolOfWagons2[wagonCounter]);
					wagonCounter++;
				}
				else
				{
					// A pending type-3 run becomes a six-coin arc over the coal wagon: height 2 at
					// z - 3, height 3 from z - 2 to z + 1, then height 2 again at z + 2.
					if(putOn1 && typeOfCoin == 3)
					{
						putOn1 = false;
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 3));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) - 3);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,3,i + 100*(currentPosition-1) - 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,3,i + 100*(currentPosition-1) - 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,3,i + 100*(currentPosition-1) - 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,3,i + 100*(currentPosition-1) - 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,3,i + 100*(currentPosition-1)));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,3,i + 100*(currentPosition-1));
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,3,i + 100*(currentPosition-1) + 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,3,i + 100*(currentPosition-1) + 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,2,i + 100*(currentPosition-1) + 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-1.2f,2,i + 100*(currentPosition-1) + 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
					}
					
					// The cell is rewritten from 2 to 3, so anything reading the grid afterwards
					// sees coal wagons as 3; this row's own checks for 2 have already run by then.
					MapGridForObstacles[0,i] = 3;
					PoolOfWagonsCoal2[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f,1,i + 100*(currentPosition-1)));
					EnableMeshCollidersOnObject(PoolOfWagonsCoal2[coalWagonCounter]);
					coalWagonCounter++;
				}
				
			}
			
			// Middle-lane freight cell, handled like the left lane with x 0.
			if (MapGridForObstacles [1, i] == 2)
			{
				int passOrCoal = Random.Range (0,2);
				if (passOrCoal == 0)
				{
					// Type-2 run in the middle lane, four coins from z - 2 to z + 1.
					if(putOn2 && typeOfCoin == 2)
					{
						putOn2 = false;
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) - 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) - 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) - 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) - 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1)));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1));
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) + 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) + 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
					}
					PoolOfWagons2[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(0,1,i + 100*(currentPosition-1)));
					EnableMeshCollidersOnObject(PoolOfWagons2[wagonCounter]);
					wagonCounter++;
				}
				else
				{
					// Type-3 arc in the middle lane; the -0 used for one coin's x is the same
					// float value as 0.
					if(putOn2 && typeOfCoin == 3)
					{
						putOn2 = false;
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) - 3));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) - 3);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,3,i + 100*(currentPosition-1) - 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(-0,3,i + 100*(currentPosition-1) - 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,3,i + 100*(currentPosition-1) - 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,3,i + 100*(currentPosition-1) - 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,3,i + 100*(currentPosition-1)));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,3,i + 100*(currentPosition-1));
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,3,i + 100*(currentPosition-1) + 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,3,i + 100*(currentPosition-1) + 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0,2,i + 100*(currentPosition-1) + 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(0,2,i + 100*(currentPosition-1) + 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
					}
					
					// Marks the middle-lane coal wagon as 3 in the grid.
					MapGridForObstacles[1,i] = 3;
					PoolOfWagonsCoal2[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(0,1,i + 100*(currentPosition-1)));
					EnableMeshCollidersOnObject(PoolOfWagonsCoal2[coalWagonCounter]);
					coalWagonCounter++;
				}
			}
			
			// Right-lane freight cell, handled like the left lane with x 1.2.
			if (MapGridForObstacles [2, i] == 2)
			{
				int passOrCoal = Random.Range (0,2);
				if (passOrCoal == 0)
				{
					// Type-2 run in the right lane, four coins from z - 2 to z + 1.
					if(putOn3 && typeOfCoin == 2)
					{
						putOn3 = false;
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) - 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) - 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) - 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) - 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1)));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1));
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) + 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) + 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
					}
					PoolOfWagons2[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,1,i + 100*(currentPosition-1)));
					EnableMeshCollidersOnObject(PoolOfWagons2[wagonCounter]);
					wagonCounter++;
				}
				else
				{
					// Type-3 arc in the right lane, six coins from z - 3 to z + 2.
					if(putOn3 && typeOfCoin == 3)
					{
						putOn3 = false;
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) - 3));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) - 3);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,3,i + 100*(currentPosition-1) - 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,3,i + 100*(currentPosition-1) - 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,3,i + 100*(currentPosition-1) - 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,3,i + 100*(currentPosition-1) - 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,3,i + 100*(currentPosition-1)));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,3,i + 100*(currentPosition-1));
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,3,i + 100*(currentPosition-1) + 1));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,3,i + 100*(currentPosition-1) + 1);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
						
						PoolOfCoinCollider2[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,2,i + 100*(currentPosition-1) + 2));
						PoolOfCoinCollider2[counterCoin].GetComponent<CoinColliderStats> ().SetStats(2, counterCoin);
						PoolOfCoins2[counterCoin].transform.position = new Vector3(1.2f,2,i + 100*(currentPosition-1) + 2);
						PoolOfCoins2[counterCoin].renderer.enabled = true;
						counterCoin++;
					}
					
					// Marks the right-lane coal wagon as 3 in the grid.
					MapGridForObstacles[2,i] = 3;
					PoolOfWagonsCoal2[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f,1,i + 100*(currentPosition-1)));
					EnableMeshCollidersOnObject(PoolOfWagonsCoal2[coalWagonCounter]);
					coalWagonCounter++;
				}
			}
			
			// Declared inside the row loop, so every row starts its wait from zero, and any
			// overshoot past 1.0 on the last frame is dropped rather than carried into the next
			// row.
			float rate = 10, waited = 0f;
			// Locals, not the fields i and rate that GameManager's other waits count in. With
			// rate 10, each row waits about 0.1 s of frame time, roughly 6 frames at 60 fps, so
			// 200 rows take about 20 s.
			while(waited < 1.0f) // repeat until it reaches 1 (this is more precise than == 1.0f, given floating point errors)
			{
				
				// Scaling deltaTime keeps the pause tied to elapsed time rather than frame count:
				// at 30 fps each step adds about 0.33, so the loop ends after about 3 frames.
				waited += Time.deltaTime * rate;
				yield return null;
				// yield return for a frame before executing the loop again
			}
			
		}//end for
	}
}
