/*
 * The start: does the engine's part. It registers the scenes of Scenes.cs, loads Menu, then reads
 * the player's head moves from standard input, one a line, and runs frames of 0.02 seconds:
 *   look NAME SECONDS, look down SECONDS, turn DEGREES SECONDS, wait SECONDS
 */
using System;
using System.Globalization;
using UnityEngine;

public class Program
{
	public const float step = 0.02f;

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("Menu");
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
			Play(line);
	}

	public static void Play(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0, degrees = 0;
		string what = words.Length > 2 ? string.Join(" ", words, 1, words.Length - 2) : "";
		if (words.Length < 2 || !float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)
			|| !(words[0] == "look" && what != "" || words[0] == "wait" && what == ""
				|| words[0] == "turn" && float.TryParse(what, NumberStyles.Float, CultureInfo.InvariantCulture, out degrees)))
		{
			Console.WriteLine("Unknown command: " + line);
			return;
		}
		Transform head = Camera.main.transform;
		if (words[0] == "look" && what == "down")
			head.rotation = Quaternion.Euler(80, head.eulerAngles.y, 0);
		else if (words[0] == "look")
		{
			GameObject target = GameObject.Find(what);
			if (target == null)
			{
				Console.WriteLine("No active object is named " + what);
				return;
			}
			head.forward = target.transform.position - head.position;
		}
		int frames = (int)Math.Round(seconds / step);
		for (int count = 0; count < frames && !Application.quitting; count++)
		{
			head = Camera.main.transform;
			head.rotation = Quaternion.Euler(0, degrees / frames, 0) * head.rotation;
			Application.RunFrame(step);
		}
	}
}
