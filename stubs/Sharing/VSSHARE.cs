// Stand-in for the sharing plug-in (no share sheet here): a screenshot is a blank placeholder
// texture handed to OnScreenshotTaken; opening the share button only logs.
using System;
using UnityEngine;

namespace TalroDor.SharingSystem
{
	public static class VSSHARE
	{
		public static event Action<Texture2D> OnScreenshotTaken;

		public static void DOTakeScreenShot()
		{
			var shot = new Texture2D(Screen.width, Screen.height);
			Debug.Log("[Share] screenshot taken " + Screen.width + "x" + Screen.height);
			OnScreenshotTaken?.Invoke(shot);
		}

		public static void DOOpenScreenshotButton() { Debug.Log("[Share] share screenshot opened"); }
	}
}
