using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class AspectRatioHelper : MonoBehaviour {
	AspectRatioFitter fitter;
	Image img;
	// Use this for initialization
	void Awake () {
		Do ();
	}

	private void Do(){
		fitter = GetComponent<AspectRatioFitter> ();
		img = GetComponent<Image> ();
		if (img.sprite != null) {
			fitter.aspectRatio = img.sprite.rect.width / img.sprite.rect.height;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.isEditor) {
			Do ();
		}
	}
}
