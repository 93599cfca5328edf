/*
 * Tints a sibling Image with color at Awake when it has no sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissingImageColor : MonoBehaviour {
	public Color color = Color.black;
	
	void Awake () {
		Image img = GetComponent<Image> ();
		if (img && !img.sprite) {
			img.color = color;
		}
	}
}
