/*
 * Sets the sibling Image to one of two sprites depending on whether the localizer's default
 * language matches TargetLanguage. The Image is cached in Awake so that Start can use it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class LocalizeImage : MonoBehaviour {

    public SystemLanguage TargetLanguage;
    public Sprite TargetSprite;
    public Sprite EnglishSprite;

    private Image Image;

	// Use this for initialization	
	void Awake () 
    {
        Image = GetComponent<Image>();
	}

    void Start()
    {
        if (Localizator.defaultLanguage == TargetLanguage)
        {
            // When the chosen sprite is unassigned, the Image keeps its current sprite rather than
            // being cleared.
            if (TargetSprite)
            {
                Image.sprite = TargetSprite;
            }
        }
        else
        {
            if (EnglishSprite)
            {
                Image.sprite = EnglishSprite;
            }
        }
    }
}
