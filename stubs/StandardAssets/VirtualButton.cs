// Stand-in for the standard assets' cross-platform input buttons (no on-screen input here): a named
// button that registers itself and can be removed.
using System.Collections.Generic;

namespace CrossPlatformInput
{
	public class VirtualButton
	{
		static readonly HashSet<string> registered = new HashSet<string>();

		public string name { get; private set; }
		public bool matchWithInputManager { get; private set; }

		public VirtualButton(string name, bool pairWithInputManager)
		{
			this.name = name;
			matchWithInputManager = pairWithInputManager;
			registered.Add(name);
		}

		public void Remove() { registered.Remove(name); }
	}
}
