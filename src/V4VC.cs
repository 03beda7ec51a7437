using UnityEngine;

/// <summary>
/// This is the Base Creation Class that all inherited scripts are based upon.
/// </summary>
[RequireComponent(typeof(UnityEngine.UI.Button))]
public class V4VC : MonoBehaviour {
	
	public GameObject panelV4VC;
	public GameObject buttonV4VC;
	private bool passHere;
	public Sprite [] sprites;
	
	public virtual void Start () 
	{
	}
	
	public virtual void PerformButtonPressLogic()
	{
	}
}
