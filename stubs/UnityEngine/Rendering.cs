// Stand-in for Unity's rendering side (no engine here, nothing is drawn): cameras, renderers with
// their materials, text meshes, gizmos, immediate-mode GUI, and the screen, quality and render
// settings, all holding the values that are set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float farClipPlane { get; set; } = 1000f;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public bool useOcclusionCulling { get; set; } = true;
	}

	public sealed class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1f;
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		List<Material> owned = new List<Material>();
		int ownedBy;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set
			{
				var m = shared.Length > 0 ? (Material[])shared.Clone() : new Material[1];
				m[0] = value;
				shared = m;
			}
		}
		public Material material
		{
			get { return shared.Length > 0 ? (shared = Own(shared))[0] : null; }
			set { sharedMaterial = value; }
		}

		Material[] Own(Material[] list)
		{
			if (ownedBy != GetInstanceID()) { owned = new List<Material>(); ownedBy = GetInstanceID(); }
			var result = (Material[])list.Clone();
			for (int i = 0; i < result.Length; i++)
			{
				var m = result[i];
				if (m == null || owned.Contains(m)) continue;
				var copy = new Material(m) { name = m.name + " (Instance)" };
				owned.Add(copy);
				result[i] = copy;
			}
			return result;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object { }

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
	}

	public static class GUI
	{
		public static int depth { get; set; }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public static class RenderSettings
	{
		public static float fogDensity { get; set; } = 0.01f;
		public static float ambientIntensity { get; set; } = 1f;
		public static Material skybox { get; set; }
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static bool fullScreen { get; set; } = true;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
}
