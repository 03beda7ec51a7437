/*
 * Stores a pool number and a position number, set together through SetStats and read back
 * separately.
 */
using UnityEngine;

public class CoinColliderStats : MonoBehaviour {

	private int PoolNumber;

	private int positionNumber;



	public void SetStats(int poolnumber, int positionumber)
	{

		PoolNumber = poolnumber;
		positionNumber = positionumber;
	}

	public int GetPool()
	{
		return PoolNumber;
	}

	public int GetPosition()
	{
		return positionNumber;
	}
}
