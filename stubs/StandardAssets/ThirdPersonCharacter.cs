// Stand-in for the standard assets' third-person character (no animation rig here): the game only
// requires it as a component and gets it.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
}
