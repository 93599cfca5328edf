// Stand-in for the publisher SDK's network check (no SDK here): follows Application.internetReachability.
using UnityEngine;

namespace GarraRo
{
	public static class AMNetwork
	{
		public static bool IsConnected() { return Application.internetReachability != NetworkReachability.NotReachable; }
	}
}
