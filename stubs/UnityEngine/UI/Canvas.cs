// Stand-in for Unity UI layout pieces used by the game: CanvasGroup (in UnityEngine, as in the
// engine) keeps its values; AspectRatioFitter sizes its RectTransform to its aspect ratio.
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}
}

namespace UnityEngine.UI
{
	public class AspectRatioFitter : UIBehaviour
	{
		public float aspectRatio { get; set; } = 1f;
	}
}
