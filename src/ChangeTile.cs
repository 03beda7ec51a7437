using UnityEngine;

//this class holds an option button's two looks and its label
public class ChangeTile : MonoBehaviour {

	/// <summary>
	/// sprites[0] marks the button on or selected, sprites[1] off or not selected.
	/// </summary>
	public Sprite[] sprites;
	public GameObject text;
}
