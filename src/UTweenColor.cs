/*
 * Tints every Image on this object and all of its descendants from From to To. The list is created
 * in Awake so that it exists when the first Effect call comes from OnEnable, and it is filled in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UTweenColor : UTween
{
    public Color From;
    public Color To;

    public bool childEffect;

    List<Image> Images;
    private Image tempImage;
    
    internal void Awake()
    {
        Images = new List<Image>();
    }
    internal void Start()
    {

        // The scan runs once, so Images added under this object later are not tinted.
        FindImageInChildren(transform);
        
    }

    private void FindImageInChildren(Transform trans)
    {
        // Depth-first: this object's Image comes before its children's.
        tempImage =  trans.GetComponent<Image>();
        if (tempImage != null)
        {
            Images.Add(tempImage);
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            FindImageInChildren(trans.GetChild(i));
        }
    }

    protected override void Effect(float time)
    {
        for (int i = 0; i < Images.Count; i++)
        {
            // The arithmetic works on each channel, alpha included: black to white at half of
            // Duration gives mid grey.
            Images[i].color = From + ((To - From) * time) / Duration;
        }
    }
}
