// The start: does the engine's part and no more. It sets up the engine stand-in (the build's scene
// list, the data and resources folders), builds the objects of each scene with the game's own
// classes (Scenes.cs), loads the first scene, runs frames and prints the log to the console.
// Frames run at the engine's pace (Host.FrameSeconds each).
// Usage: dotnet run --project player -- [frames] [data-folder]   (no frame count: until the game quits)
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : -1;
		string data = args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "PlayerData");
		Host.Reset(data);
		TimeServer.Start(8765);
		LoaderBundle.ServerAddress = MapServer.Start(1, "game0", "game1", "game2", "game3", "game4", "gameSolna");
		Host.SetScenes(Scenes.BuildList);
		Scenes.Register();
		SceneManager.LoadScene(Scenes.BuildList[0]);
		Host.Step();
		CustomLevelLoader.LoadLevel("menu");
		int frame = 1;
		var clock = System.Diagnostics.Stopwatch.StartNew();
		while ((frames < 0 || frame < frames) && !Host.QuitRequested)
		{
			Host.Step();
			frame++;
			int ahead = (int)(frame * Host.FrameSeconds * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0) System.Threading.Thread.Sleep(ahead);
		}
		Application.Quit();
		Debug.Log("[Player] ran " + frame + " frames, scene " + SceneManager.GetActiveScene().name);
		return 0;
	}
}
