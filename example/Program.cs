using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the intro on the stand-in player, then plays the game from touch commands read one a line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Screen.SetResolution(1024, 768);
		Player.LoadLevel("Intro");
		Player.Run(3);
		string line;
		while (!Player.Quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// tap X Y|NAME, press X Y|NAME, move X Y|NAME, release, back, wait SECONDS, look.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Vector2 point;
		switch (words.Length == 0 ? "" : words[0])
		{
			case "tap":
			case "press":
				if (!Point(words, out point))
				{
					break;
				}
				Player.Press(point);
				Player.Step();
				if (words[0] == "tap")
				{
					Command("release");
				}
				break;
			case "move":
				if (!Point(words, out point))
				{
					break;
				}
				Player.Move(point);
				Player.Step();
				break;
			case "release":
				Player.Release();
				Player.Step();
				break;
			case "back":
				Player.Key(KeyCode.Escape);
				Player.Step();
				break;
			case "wait":
				Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "look":
				Look();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// The point of X Y or of NAME; false, after saying so, when NAME is not on screen.
	/// </summary>
	static bool Point(string[] words, out Vector2 point)
	{
		point = Vector2.zero;
		if (words.Length > 2)
		{
			point = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			return true;
		}
		GameObject go = GameObject.Find(words[1]);
		Camera camera = go == null ? null : ShownBy(go.transform.position);
		if (camera == null)
		{
			Console.WriteLine("not on screen: " + words[1]);
			return false;
		}
		point = camera.WorldToScreenPoint(go.transform.position);
		return true;
	}

	/// <summary>
	/// The camera of the highest depth that has the point in view.
	/// </summary>
	static Camera ShownBy(Vector3 position)
	{
		return Cameras().FirstOrDefault(c => InView(c.WorldToViewportPoint(position)));
	}

	static Camera[] Cameras()
	{
		return UnityEngine.Object.FindObjectsOfType<Camera>().Where(c => c.enabled).OrderByDescending(c => c.depth).ToArray();
	}

	static bool InView(Vector3 viewport)
	{
		return viewport.x >= 0 && viewport.x <= 1 && viewport.y >= 0 && viewport.y <= 1 && viewport.z > 0;
	}

	/// <summary>
	/// Each camera's visible renderers (enabled, not scaled away, in view) with their screen positions.
	/// </summary>
	static void Look()
	{
		foreach (Camera camera in Cameras())
		{
			Console.WriteLine("camera " + camera.name + ":");
			foreach (Renderer r in UnityEngine.Object.FindObjectsOfType<Renderer>())
			{
				Vector3 size = r.bounds.size;
				if (r.enabled && size.x * size.y * size.z > 0 && ShownBy(r.transform.position) == camera)
				{
					Vector3 p = camera.WorldToScreenPoint(r.transform.position);
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1:F0} {2:F0}", r.name, p.x, p.y));
				}
			}
		}
	}
}
