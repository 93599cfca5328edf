/*
 * Registers itself as the shared instance on start and records the slider's starting value; Update
 * does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandleSound : MonoBehaviour
{
    public static HandleSound Instance;

    public string Name;
    public float Volume;
    public Slider fill;
    float lastFill;
    public bool Clickable;
	void Start ()
	{
        Instance = this;
        lastFill = fill.value;
	}
	
	void Update ()
	{
	}
}
