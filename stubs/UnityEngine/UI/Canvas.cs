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
		public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }
		[SerializeField] AspectMode m_AspectMode;
		[SerializeField] float m_AspectRatio = 1f;

		public float aspectRatio { get { return m_AspectRatio; } set { if (m_AspectRatio != value) { m_AspectRatio = value; UpdateRect(); } } }

		internal override void OnEnabled() { UpdateRect(); base.OnEnabled(); }

		void UpdateRect()
		{
			var rt = transform as RectTransform;
			if (!IsActive() || rt == null || m_AspectRatio == 0f) return;
			switch (m_AspectMode)
			{
				case AspectMode.WidthControlsHeight: rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / m_AspectRatio); break;
				case AspectMode.HeightControlsWidth: rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * m_AspectRatio); break;
				case AspectMode.FitInParent:
				case AspectMode.EnvelopeParent:
					var parent = rt.parent as RectTransform;
					if (parent == null) return;
					Vector2 size = parent.rect.size;
					rt.anchoredPosition = Vector2.zero;
					if ((size.y * m_AspectRatio < size.x) == (m_AspectMode == AspectMode.FitInParent)) size.x = size.y * m_AspectRatio;
					else size.y = size.x / m_AspectRatio;
					rt.sizeDelta = size;
					break;
			}
		}
	}
}
