using UnityEngine;
using UnityEngine.UI;

/**
 * This script should have a higher priority than Text component's so it can Awake() and Disable before the Text component starts its Update() loop
 * *
 * Ru:
 * Этот скрипт должен быть выше в списке компонентов в инспекторе юнити, чтобы он смог запуститься перед компонентом текста и отключить текст до того, как тот начнёт работать и выдаст варнинг в консоли
 */
public class LocalizeUIText : MonoBehaviour {

    private Text text;

    private void Awake() {
        if (!text) {
            text = GetComponent<Text>();
            if (text) {
                text.enabled = false;
            }
        }

        if(!text) {
            Destroy(this);
            return;
        }
    }

    private void Start() {
        if (Localizator.isInited) {
            MakeLocalized();
        }
    }


    public void ForceUpdate() {
        MakeLocalized();
    }

    /// <summary>
    /// Fallback for non-editor
    /// </summary>
	void Update () {
	    if (text) {
            MakeLocalized();
        }
	}

    void MakeLocalized() {
        if (!Application.isPlaying) {
            return;
        }

        if (Localizator.isInited) {
            if (!text) {
                text = GetComponent<Text>();
            }
            text.text = Localizator.Localize(text.text);
            text.enabled = true;
        
            Destroy(this);
        }
        else {
            if (Application.isEditor) {
                if (!text) {
                    text = GetComponent<Text>();
                }

                Localizator.ForceInit();
                text.text = Localizator.Localize(text.text);
                text.enabled = true;

                Destroy(this);
            }
        }
    }
}
