// Stand-ins for the camera's image effects. Nothing is drawn here, so each is a behaviour that the
// scripts turn on and off and nothing more.
using UnityEngine;

public class TwirlEffect : MonoBehaviour { }

public class VortexEffect : MonoBehaviour { }
