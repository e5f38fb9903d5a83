using System;
using System.IO;
using UnityEngine;

// The start: builds scene 0 and hands the player's commands, one a line, to the game.
public static class Program
{
	public static void Main()
	{
		PlayerPrefs.path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
		Game game = new Game();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			game.Do(line);
	}
}
