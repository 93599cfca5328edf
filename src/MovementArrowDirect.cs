/*
 * While the game is not paused, scrolls the image material's texture vertically each frame, giving
 * a looping arrow motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementArrowDirect : MonoBehaviour {

    const float StartMove = -0.92f;
    const float EndMove = 0.92f;

    float StepMove = 0;

    public float CoefStep = 0.5f;

	void Start ()
	{

	}
	
	void Update () {

	    if (NGameMenu.Instance.State != NGameMenu.NGameMenuState.Pause)
	    {
	        // The offset starts at 0 and falls at CoefStep units per second; once it reaches -0.92
	        // it jumps back to 0.92.
	        if (StepMove <= StartMove)
	        {
	            StepMove = EndMove;
	        }
	        else
	        {
	            StepMove -= Time.deltaTime*CoefStep;
	        }
	        gameObject.GetComponent<Image>().material.SetTextureOffset("_MainTex", new Vector2(0, StepMove));
	    }
	}


}
