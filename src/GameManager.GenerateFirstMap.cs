/*
 * Lays out 200 rows of track as a Unity coroutine. It reads MapGridForObstacles one row at a time
 * and moves pooled objects into place instead of creating new ones. On some rows it arms a lane
 * for a coin pattern and places a tree or cactus beside the track. It can also place a road in the
 * middle, and main tracks, obstacles and passenger or coal wagons in the three lanes at x -1.2, 0
 * and 1.2. Coins go over an object when its lane is armed for that object's kind. Each pool has
 * its own cursor that only moves forward, and coal wagons have their grid cell changed from 2 to
 * 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This singleton class control and generate maps in each level of the game.
/// With a spawner we put in position each level, and control the difficulty of the game
/// for the player, and the map generator control whether a train, an obstacle or coin is place or not.
/// Also contains a matrix to pass information to other object in the Unity Scene.
/// </summary>
public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Generate a single map in any position of the game only once.
    /// </summary>
    IEnumerator GenerateFirstMap(int currentPosition)
    {
        // Each counter is the next free index into one pool: obstacles, passenger wagons, coal
        // wagons and main tracks. They are locals, so they start at 0 on every call, and a second
        // call moves the same pooled objects again rather than using later entries. A counter
        // advances once per object placed and never goes back. If the grid asks for more objects
        // of a kind than its pool holds, indexing past the end throws.
        int obstacleCounter = 0;
        int wagonCounter = 0;
        int coalWagonCounter = 0;
        int mainTrackCounter = 0;
        // whereToPut and typeOfCoin hold the latest pick, made on rows where IsDivide25(i) holds.
        // Both stay 0 until the first such row, and typeOfCoin 0 matches none of the patterns 1, 2
        // or 3, so no coins are laid before then.
        int whereToPut = 0;
        int typeOfCoin = 0;
        // One armed flag per lane: putOn1 for lane 0 at x -1.2, putOn2 for lane 1 at x 0, putOn3
        // for lane 2 at x 1.2. A flag is cleared only when coins are actually laid in its lane.
        bool putOn1 = false;
        bool putOn2 = false;
        bool putOn3 = false;
        // counterCoin indexes PoolOfCoinCollider1 and PoolOfCoins1 together, so entry n of one
        // pool is always paired with entry n of the other, and n is also passed to SetStats. It
        // grows by 3, 4 or 6 for each pattern laid.
        int counterCoin = 0;
        // forLeft starts true, so the first tree or cactus goes on the left and later ones
        // alternate sides.
        bool forLeft = true;
        // roadCounter indexes PoolOfRoads1. treeCounter indexes whichever of PoolOfCactus1 and
        // PoolOfTrees1 cactuMode selects at each placement, so those two pools share one cursor.
        int roadCounter = 0;
        int treeCounter = 0;

        // Row i maps to world z = i + 100 * (currentPosition - 1). For example, currentPosition 3
        // and i 20 give z 220, and currentPosition 1 covers z 0 to 199. The first index of
        // MapGridForObstacles is the lane, 0 to 2, and the second is the row. Calling the method
        // only builds the iterator; nothing is placed until it is run, for example with
        // StartCoroutine, and rows then appear across many frames.
        for (int i = 0; i < 200; i++)
        {
            // The lane pick comes first in the row, so an object placed later in this same row can
            // already receive the new pattern.
            if (IsDivide25(i))
            {
                // When IsDivide25(i) holds, one lane and one coin pattern are chosen. Random.Range
                // with ints excludes the upper bound, so whereToPut is 0 to 2 and typeOfCoin is 1
                // to 3. A picked lane stays armed until an object of the matching kind shows up in
                // it. A later pick arms another lane without clearing earlier ones, and it
                // replaces typeOfCoin for all armed lanes.
                whereToPut = Random.Range(0, 3);
                typeOfCoin = Random.Range(1, 4);
                // Only one of these three tests can match per pick, since whereToPut holds a
                // single value; any lane armed by an earlier pick keeps its flag.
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

            // Scenery goes only on rows where IsDivide8(i) holds and the middle lane is not an
            // obstacle (value 1); the outer lanes are not checked. A skipped row does not flip
            // forLeft, so the alternation simply continues on the next placed row.
            if (IsDivide8(i) && (MapGridForObstacles[1, i] != 1))
            {
                // The left side draws x between -5 and -2.5 and the right side between 2.5 and 5,
                // so scenery stays outside the lane positions -1.2 to 1.2.
                if (forLeft)
                {
                    if (cactuMode)
                    {
                        // Cacti stand at height 0.6 and trees at 0.9. Both sit one unit behind the
                        // row's z, as roads do. Every branch advances treeCounter and flips
                        // forLeft, so the alternation holds whichever mode is active.
                        PoolOfCactus1[treeCounter].transform.position = new Vector3(Random.Range(-2.5f, -5f), 0.6f, i + 100 * (currentPosition - 1) - 1);
                        treeCounter++;
                        forLeft = false;
                    }
                    else
                    {
                        PoolOfTrees1[treeCounter].transform.position = new Vector3(Random.Range(-2.5f, -5f), 0.9f, i + 100 * (currentPosition - 1) - 1);
                        treeCounter++;
                        forLeft = false;
                    }

                }
                else
                {
                    if (cactuMode)
                    {
                        PoolOfCactus1[treeCounter].transform.position = new Vector3(Random.Range(2.5f, 5f), 0.6f, i + 100 * (currentPosition - 1) - 1);
                        treeCounter++;
                        forLeft = true;
                    }
                    else
                    {
                        // After a right-side placement forLeft returns to true, so four placed
                        // rows run left, right, left, right.
                        PoolOfTrees1[treeCounter].transform.position = new Vector3(Random.Range(2.5f, 5f), 0.9f, i + 100 * (currentPosition - 1) - 1);
                        treeCounter++;
                        forLeft = true;
                    }

                }


            }

            // Roads are looked for only in the middle lane, as value 4, and none are placed while
            // isLowerAndroidPhone is true.
            if (!isLowerAndroidPhone && MapGridForObstacles[1, i] == 4)
            {
                // The road is moved first, then activated, and SetCarsRunning is called last, once
                // the object is active at its new z, one unit behind the row.
                PoolOfRoads1[roadCounter].transform.position = new Vector3(0f, 0f, i + 100 * (currentPosition - 1) - 1);
                PoolOfRoads1[roadCounter].SetActive(true);
                PoolOfRoads1[roadCounter].GetComponent<RoadControl>().SetCarsRunning();
                roadCounter++;
            }

            if (MapGridForObstacles[0, i] == 5)
            {
                // A pooled track is stopped and activated again before it is moved, so it starts
                // fresh at its new row. mainTrackCounter is shared by all three lanes, so tracks are taken
                // from one pool in the order lane 0, 1, 2 for each row.
                PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
                PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
                // Lane 0 is x -1.2; all three track branches use the lane x values -1.2, 0 and 1.2
                // with a height of 1.
                PoolOfMainTracks1[mainTrackCounter].transform.position = new Vector3(-1.2f, 1f, i + 100 * (currentPosition - 1) - 1);
                EnableMeshCollidersOnObject(PoolOfMainTracks1[mainTrackCounter]);
                mainTrackCounter++;

            }
            if (MapGridForObstacles[1, i] == 5)
            {
                PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
                PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
                PoolOfMainTracks1[mainTrackCounter].transform.position = new Vector3(0f, 1f, i + 100 * (currentPosition - 1) - 1);
                EnableMeshCollidersOnObject(PoolOfMainTracks1[mainTrackCounter]);
                mainTrackCounter++;

            }
            if (MapGridForObstacles[2, i] == 5)
            {
                PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().StopCoroutineNow();
                PoolOfMainTracks1[mainTrackCounter].GetComponent<MoveMainTrain>().SetActivate();
                PoolOfMainTracks1[mainTrackCounter].transform.position = new Vector3(1.2f, 1f, i + 100 * (currentPosition - 1) - 1);
                EnableMeshCollidersOnObject(PoolOfMainTracks1[mainTrackCounter]);
                mainTrackCounter++;

            }

            // Value 1 marks an obstacle. Any coins for this lane are laid before the obstacle is
            // moved, and both use this row's z.
            if (MapGridForObstacles[0, i] == 1)
            {
                // A lane armed for pattern 1 gets three coins at height 2, at z - 1, z and z + 1
                // above the obstacle. For z 150 they go to 149, 150 and 151.
                if (putOn1 && typeOfCoin == 1)
                {
                    putOn1 = false;
                    // Coin colliders are moved through their rigidbody, with the vector passed
                    // through transform.TransformDirection. That applies only the GameManager's
                    // rotation, not its position or scale. The visible coin in PoolOfCoins1 takes
                    // the same vector directly as transform.position.
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 1));
                    // Each collider gets 1 and its own index, the same index that its visible coin
                    // uses.
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 1);
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                    // counterCoin moves on after each coin, so the three coins of a pattern never
                    // share a pool entry.
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1)));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1));
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) + 1));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) + 1);
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                }
                // The obstacle sits at height 0.5. obstacleCounter is shared by all three lanes,
                // so obstacles are taken from one pool in lane order 0, 1, 2 within each row.
                PoolOfObstacles1[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 0.5f, i + 100 * (currentPosition - 1)));
                EnableMeshCollidersOnObject(PoolOfObstacles1[obstacleCounter]);
                obstacleCounter++; //Continue moving in the Array

            }
            // Lane 1 at x 0 repeats the lane 0 steps with its own flag, putOn2.
            if (MapGridForObstacles[1, i] == 1)
            {
                if (putOn2 && typeOfCoin == 1)
                {
                    putOn2 = false;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 1));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 1);
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1)));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1));
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) + 1));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) + 1);
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;

                }
                PoolOfObstacles1[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(0f, 0.5f, i + 100 * (currentPosition - 1)));
                EnableMeshCollidersOnObject(PoolOfObstacles1[obstacleCounter]);
                obstacleCounter++; //Continue moving in the Array

            }
            // Lane 2 at x 1.2 repeats the same steps with putOn3.
            if (MapGridForObstacles[2, i] == 1)
            {
                if (putOn3 && typeOfCoin == 1)
                {
                    putOn3 = false;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 1));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 1);
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1)));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1));
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                    PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) + 1));
                    PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                    PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) + 1);
                    PoolOfCoins1[counterCoin].renderer.enabled = true;
                    counterCoin++;
                }
                PoolOfObstacles1[obstacleCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 0.5f, i + 100 * (currentPosition - 1)));
                EnableMeshCollidersOnObject(PoolOfObstacles1[obstacleCounter]);
                obstacleCounter++; //Continue moving in the Array

            }
            // Value 2 marks a wagon whose kind is drawn here rather than stored in the grid.
            if (MapGridForObstacles[0, i] == 2)
            {
                // Random.Range(0, 2) with ints yields 0 or 1: 0 gives a passenger wagon, 1 a coal
                // wagon. Each lane draws on its own, so two wagons in one row can differ.
                int passOrCoal = Random.Range(0, 2);
                if (passOrCoal == 0)
                {
                    // Pattern 2 is laid only over a passenger wagon: four coins at height 2 from z
                    // - 2 to z + 1. If this lane is armed for pattern 3 and the draw gives a
                    // passenger wagon, the lane stays armed and waits for a later coal wagon.
                    if (putOn1 && typeOfCoin == 2)
                    {
                        putOn1 = false;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1)));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1));
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) + 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) + 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                    }
                    // Passenger wagons use PoolOfWagons1 and wagonCounter; coal wagons use
                    // PoolOfWagonsCoal1 and coalWagonCounter. Both sit at height 1.
                    PoolOfWagons1[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 1f, i + 100 * (currentPosition - 1)));
                    EnableMeshCollidersOnObject(PoolOfWagons1[wagonCounter]);
                    wagonCounter++; //Continue moving in the Array
                }
                else
                {
                    // Pattern 3 is laid only over a coal wagon: six coins in an arch. The first is
                    // at height 2 at z - 3, the next four are at height 3 from z - 2 to z + 1, and
                    // the last is at height 2 at z + 2. For z 150 that is 147 low, 148 to 151 high
                    // and 152 low.
                    if (putOn1 && typeOfCoin == 3)
                    {
                        putOn1 = false;

                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 3));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) - 3);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1) - 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1) - 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1) - 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1) - 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1)));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1));
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1) + 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 3f, i + 100 * (currentPosition - 1) + 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) + 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(-1.2f, 2f, i + 100 * (currentPosition - 1) + 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                    }
                    // The cell is rewritten from 2 to 3 only for coal, so after this call the grid
                    // tells coal wagons (3) from passenger wagons (2). No test in this method
                    // looks for 3, so the new value changes nothing else here.
                    MapGridForObstacles[0, i] = 3;
                    PoolOfWagonsCoal1[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(-1.2f, 1f, i + 100 * (currentPosition - 1)));
                    EnableMeshCollidersOnObject(PoolOfWagonsCoal1[coalWagonCounter]);
                    coalWagonCounter++; //Continue moving in the Array

                }
            }
            // Lane 1 at x 0 repeats the lane 0 wagon steps with its own draw and its own flag,
            // putOn2.
            if (MapGridForObstacles[1, i] == 2)
            {

                int passOrCoal = Random.Range(0, 2);
                if (passOrCoal == 0)
                {
                    if (putOn2 && typeOfCoin == 2)
                    {
                        putOn2 = false;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1)));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1));
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) + 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) + 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                    }
                    PoolOfWagons1[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(0f, 1f, i + 100 * (currentPosition - 1)));
                    EnableMeshCollidersOnObject(PoolOfWagons1[wagonCounter]);
                    wagonCounter++; //Continue moving in the Array
                }
                else
                {
                    if (putOn2 && typeOfCoin == 3)
                    {
                        putOn2 = false;

                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 3));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) - 3);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 3f, i + 100 * (currentPosition - 1) - 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 3f, i + 100 * (currentPosition - 1) - 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 3f, i + 100 * (currentPosition - 1) - 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 3f, i + 100 * (currentPosition - 1) - 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 3f, i + 100 * (currentPosition - 1)));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 3f, i + 100 * (currentPosition - 1));
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 3f, i + 100 * (currentPosition - 1) + 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 3f, i + 100 * (currentPosition - 1) + 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(0f, 2f, i + 100 * (currentPosition - 1) + 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(0f, 2f, i + 100 * (currentPosition - 1) + 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;


                    }
                    // Only the middle lane's cell at this row is rewritten.
                    MapGridForObstacles[1, i] = 3;
                    PoolOfWagonsCoal1[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(0f, 1f, i + 100 * (currentPosition - 1)));
                    EnableMeshCollidersOnObject(PoolOfWagonsCoal1[coalWagonCounter]);
                    coalWagonCounter++; //Continue moving in the Array

                }

            }
            // Lane 2 at x 1.2 repeats the same wagon steps with putOn3.
            if (MapGridForObstacles[2, i] == 2)
            {

                int passOrCoal = Random.Range(0, 2);
                if (passOrCoal == 0)
                {
                    if (putOn3 && typeOfCoin == 2)
                    {
                        putOn3 = false;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1)));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1));
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) + 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) + 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                    }
                    PoolOfWagons1[wagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 1f, i + 100 * (currentPosition - 1)));
                    EnableMeshCollidersOnObject(PoolOfWagons1[wagonCounter]);
                    wagonCounter++; //Continue moving in the Array
                }
                else
                {
                    if (putOn3 && typeOfCoin == 3)
                    {
                        putOn3 = false;

                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 3));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) - 3);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1) - 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1) - 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1) - 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1) - 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1)));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1));
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1) + 1));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 3f, i + 100 * (currentPosition - 1) + 1);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;
                        PoolOfCoinCollider1[counterCoin].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) + 2));
                        PoolOfCoinCollider1[counterCoin].GetComponent<CoinColliderStats>().SetStats(1, counterCoin);
                        PoolOfCoins1[counterCoin].transform.position = new Vector3(1.2f, 2f, i + 100 * (currentPosition - 1) + 2);
                        PoolOfCoins1[counterCoin].renderer.enabled = true;
                        counterCoin++;


                    }
                    // Only lane 2's cell at this row is rewritten.
                    MapGridForObstacles[2, i] = 3;
                    PoolOfWagonsCoal1[coalWagonCounter].rigidbody.position = transform.TransformDirection(new Vector3(1.2f, 1f, i + 100 * (currentPosition - 1)));
                    EnableMeshCollidersOnObject(PoolOfWagonsCoal1[coalWagonCounter]);
                    coalWagonCounter++; //Continue moving in the Array

                }
            }

            // Locals, not the fields i and rate that GameManager's other waits count in.
            float rate = 10, waited = 0f;
            // waited paces the layout: each row waits until
            // Time.deltaTime * rate adds up to 1. With rate 10 that is about 0.1 s per row. For
            // example, at 60 fps deltaTime is about 0.0167, so each frame adds about 0.167 and a
            // row takes about 6 frames, and the 200 rows take roughly 20 seconds. The row is
            // placed before the wait, so the first row appears at once.
            while (waited < 1.0d)
            {
                waited += Time.deltaTime * rate;
                // yield return null hands control back to Unity until the next frame, when waited
                // grows again by that frame's deltaTime. The loop also runs after row 199, so the
                // coroutine ends one wait after the last row is placed.
                yield return null;
            }

        }
    }

    /// <summary>
    /// Coroutine with a single yield return null. Run with StartCoroutine, it finishes on the next
    /// frame, and yielding it from another coroutine pauses that coroutine for one frame.
    /// </summary>
    IEnumerator OneFrame()
    {
        yield return null;
    }
}
