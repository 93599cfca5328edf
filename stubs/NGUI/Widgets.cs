// Stand-in for the NGUI-style UI kit used by the older screens (no such kit here): the widgets
// (UIWidget, UILabel, UITexture), UIButton, UIProgressBar and UIPopupList, holding the values set
// on them; nothing is drawn. A progress bar's new value runs its onChange delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}

	public void ResetAndUpdateAnchors() { }

	protected void Start() { }
	protected void Update() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Font trueTypeFont;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	bool colorSet;
	Color buttonColor = Color.white;

	public Color defaultColor
	{
		get
		{
			if (!colorSet)
			{
				var widget = GetComponent<UIWidget>();
				if (widget) buttonColor = widget.color;
				colorSet = true;
			}
			return buttonColor;
		}
		set { buttonColor = value; colorSet = true; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float current = 1f;

	public float value
	{
		get { return current; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == current) return;
			current = v;
			ForceUpdate();
			EventDelegate.Execute(onChange);
		}
	}

	public void ForceUpdate() { }
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value;

	void Start()
	{
		if (string.IsNullOrEmpty(value) && items.Count > 0) value = items[0];
	}
}
