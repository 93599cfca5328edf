/*
 * Each frame, shows the widget while the player's train has a current station and hides it
 * otherwise.
 */
using UnityEngine;

public class UICameraButton : MonoBehaviour
{

	private UIWidget widget;
	
	void Start ()
	{
	    widget = GetComponent<UIWidget>();
	}
	

	void Update ()
	{
	    if (Train.player.currentStation)
	    {
	        widget.alpha = 1;
	    }
	    else
	    {
            widget.alpha = 0;
	    }
	}
}
