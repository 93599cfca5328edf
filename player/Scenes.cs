// The scenes of the build, as the game's code loads them by name, and the objects each one holds:
// the engine's scene files are not written, so the start builds them from the game's classes.
using UnityEngine;

static class Scenes
{
	public static readonly string[] BuildList = { "start", "menu", "loadingAsset", "game", "game0", "game1", "game2", "game3", "game4", "gameSolna", "tutorial" };

	public static void Register()
	{
		Host.SceneBuilders["start"] = BuildStart;
	}

	/// <summary>The first scene: the managers kept across scenes.</summary>
	static void BuildStart()
	{
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
	}
}
