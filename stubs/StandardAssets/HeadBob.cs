// Stand-in for the standard assets' first-person head bob (no camera motion here): a behaviour
// that the game only switches on and off.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	public class HeadBob : MonoBehaviour
	{
	}
}
