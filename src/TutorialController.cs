/*
 * Runs the tutorial steps in list order from curentState, with each step's onDeactivated callback
 * activating the next one; moving past the last step only logs an error.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    public static TutorialController Instance;

    public int curentState;
    public List<baseTutorial> states = new List<baseTutorial>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        states[curentState].Activate();
        states[curentState].onDeactivated = NextState;
    }

    public void NextState()
    {
        curentState++;
        if (curentState != states.Count)
        {
            states[curentState].Activate();
            states[curentState].onDeactivated = NextState;
        }
        else
        {
            Debug.LogError("Кончились стэйты");
        }
    }
}
