/*
 * Each frame while the game menu is in the Game state, unmutes the assigned audio source when
 * StopSound is true and mutes it otherwise.
 */
using UnityEngine;

public class BrakeSound : MonoBehaviour {

	public static BrakeSound Instance;
	public bool StopSound;
	public AudioSource item;

	void Start ()
	{
		Instance = this;
	}

	void Update ()
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
		{
			if (StopSound)
			{
				item.mute = false;
			}
			else
			{
				item.mute = true;
			}
		}
	}
}
