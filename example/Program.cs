using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the Match scene through the real scripts, doing Unity's part as host: a tap on the
/// difficulty screen's button, then a finger that keeps the player's minion on the ball until the
/// match ends. Prints what a player would read as it changes, and the saved score.
/// </summary>
public static class Program
{
	static readonly Dictionary<TextMesh, string> last = new Dictionary<TextMesh, string>();

	// Prints a text when it changes; the score once its count-up has reached the real score.
	static void Show(string label, TextMesh text)
	{
		string value = text.text ?? string.Empty, before;
		last.TryGetValue(text, out before);
		if (value == before || value == string.Empty || (value.StartsWith("Score:") && value != "Score:\n" + GameManager.currScore))
			return;
		last[text] = value;
		Console.WriteLine(String.Format("{0,6:0.0}s  {1}{2}", Time.time, label, value.Replace("\n", " ")));
	}

	public static int Main()
	{
		Host.Reset();
		MatchScene s = MatchScene.Build();
		Host.Run(1.5f);
		Console.WriteLine("Difficulty screen: " + string.Join(" ", GUI.shown) + "; the player taps its button.");
		Host.Click(400, 840);
		Host.Frame();

		bool taunted = false;
		for (int frame = 0; frame < 30 * 600 && !s.End.enabled; frame++)
		{
			Transform minion = s.Manager.GetPlayerMinion(), ball = s.Ball.transform;
			taunted |= Array.IndexOf(s.Manager.taunts, s.Manager.display[1].text) >= 0;
			// While the ball comes toward it, the finger puts the minion under the ball: straight
			// kicks until the NPC has taunted, then kicks at an angle that its minion may not reach.
			if (minion != null && Ball.currVelocity.z < 0 && ball.position.z > minion.position.z)
			{
				float x = ball.position.x + (taunted ? 0.7f : 0);
				Input.SetTouch(TouchPhase.Moved, new Vector2(400, 200), new Vector2((x - minion.position.x) / 0.01f, 0));
			}
			Host.Frame();
			Show("", s.Manager.display[1]);
			Show("Multiplier ", s.Multiplier);
			for (int i = 0; i < 3; i++)
				Show("End screen: ", s.End.display[i]);
		}
		Console.WriteLine(s.End.enabled ? "Saved Score: " + PlayerPrefs.GetInt("Score") : "The match did not end.");
		foreach (string error in UnityEngine.Debug.errors)
			Console.WriteLine("Error logged: " + error);
		return s.End.enabled && UnityEngine.Debug.errors.Count == 0 ? 0 : 1;
	}
}
