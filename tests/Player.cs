using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host, as a player's commands do, with its own PlayerPrefs file.
public class Player
{
	readonly StringWriter output = new StringWriter();
	public readonly Game game;

	public Player(int seed = 1, params string[] prefs)
	{
		Engine.output = output;
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllLines(PlayerPrefs.path, prefs);
		PlayerPrefs.Reload();
		UnityEngine.Random.generator = new System.Random(seed);
		DataBase.shareData().SetScene(0);
		DataBase.shareData().SetStageValue(0);
		game = new Game();
	}

	// A level loaded as a ship's tap loads it: DataBase holds the stage.
	public static Player Level(string scene, int stage, params string[] prefs)
	{
		Player player = new Player(stage, prefs);
		DataBase.shareData().SetStageValue(stage);
		player.Do("load " + scene);
		return player;
	}

	int read;

	// Runs the commands and returns what was printed since the last call.
	public string Do(params string[] commands)
	{
		foreach (string command in commands)
			game.Do(command);
		string text = output.ToString().Replace("\r", "");
		string shown = text.Substring(read);
		read = text.Length;
		return shown;
	}

	public string Show(string name)
	{
		return Do("show " + name);
	}

	// The number after "key=" in what `show` prints of the object.
	public int Field(string name, string key)
	{
		return int.Parse(Regex.Match(Show(name), Regex.Escape(key) + "=(-?\\d+)").Groups[1].Value);
	}

	// Where the object stands: "pos (x, y, z)".
	public Vector3 Position(string name)
	{
		float[] v = Regex.Match(Show(name), "pos \\(([^)]*)\\)").Groups[1].Value.Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(v[0], v[1], v[2]);
	}

	public string Prefs
	{
		get { return File.ReadAllText(PlayerPrefs.path); }
	}
}
