using System;
using System.IO;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Runs the scripts under the user's culture, as a device does, with the data folder named by
	/// the app's id in the user's local data folder; one command a line until the input ends or the
	/// game quits.
	/// </summary>
	public static void Main()
	{
		Application.persistentDataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Google.AppID);
		var player = new Player(Console.Out);
		string line;
		while (!player.quit && (line = Console.ReadLine()) != null) player.Run(line);
	}
}
