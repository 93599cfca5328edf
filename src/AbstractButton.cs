/*
 * Base for touch buttons: Enable registers a named VirtualButton with its rectangle, and
 * subclasses supply Update.
 */
using UnityEngine;
using CrossPlatformInput;

public abstract class AbstractButton 
{
	protected VirtualButton m_Button;
	protected Rect m_Rect;

	public abstract void Update();

	public void Enable(string name, bool pairwithinputmanager, Rect rect)
	{
		this.m_Button = new VirtualButton(name, pairwithinputmanager);
		this.m_Rect = rect;
	}

	public void Disable()
	{
		// Needs a prior Enable, because m_Button is otherwise null.
		this.m_Button.Remove();
	}
}
