// The start: does the engine's part for the game's first scene. It builds the boot objects that scene holds,
// runs frames through the stand-in engine and prints what the game did: its log lines, the levels it asked
// to load and the save data.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 120;
		Host.Echo = line => Console.WriteLine("log: " + line);
		Console.WriteLine("PlayerPrefs file: " + PlayerPrefs.FilePath);
		Console.WriteLine(PlayerPrefs.HasKey("PrimeraVez") ? "save data found: a later run" : "no save data: a first run");
		Host.Build(() =>
		{
			new GameObject("GameCenterStart").AddComponent<GameCenterStart>();
			new GameObject("TargetFrameStable").AddComponent<TargetFrameStable>();
			new GameObject("BackAndroidManager").AddComponent<BackAndroidManager>();
			new GameObject("AcumulacionScore").AddComponent<ScoreAcumuladoScript>();
			var start = new GameObject("BotonStart").AddComponent<BorrarPlayerPref>();
			start.BotonStart = true;
			start.FundidoNegro = new GameObject("FundidoNegro").AddComponent<Image>();
			new GameObject("ContadorStardust", typeof(Text)).AddComponent<ContadorStardust>();
			new GameObject("ControlarDia").AddComponent<ControlarDia>();
		});
		Host.Step(frames);
		PlayerPrefs.Save();
		Console.WriteLine("frames run: " + frames + ", time: " + Time.time.ToString("0.00") + " s");
		Console.WriteLine("levels loaded: " + (Host.LevelsLoaded.Count == 0 ? "none" : string.Join(", ", Host.LevelsLoaded)));
		Console.WriteLine("ads calls: " + string.Join(", ", AndroidJavaObject.Calls));
		Console.WriteLine("save data (" + PlayerPrefs.FilePath + "):");
		Console.WriteLine(System.IO.File.ReadAllText(PlayerPrefs.FilePath));
	}
}
