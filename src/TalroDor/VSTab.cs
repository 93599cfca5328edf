using UnityEngine;

namespace TalroDor
{
	public enum VSTab
	{
		Welcome,
		ShareSettings
	};
}
