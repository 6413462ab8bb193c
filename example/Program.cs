// The start: does the engine's part for the game's scripts. It registers the scenes and prefabs,
// loads the menu, then reads one command a line until the input ends or "quit":
//   tap X Y     a touch at screen pixel (X, Y): pressed one frame, released the next, with a tap gesture
//   wait S      S seconds of frames of 0.02 s
//   screen      each active object, enabled GUIText and active GUITexture
//   alert guns | alert levels     the purchase prompt (NativeAlertExample.ShowAlert / ShowAlert1)
//   answer Yes | answer No | answer cancel     the button pressed on the prompt
using System;
using System.Globalization;
using System.Linq;
using NativeAlert;
using UnityEngine;

Scenes.Register();
Runner.Load("menu");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float x = 0, y = 0;
	string command = words.Length == 0 ? string.Empty : words[0] + " " + words.Length;
	if (command == "tap 3" && Number(words[1], out x) && Number(words[2], out y))
		Runner.Tap(x, y);
	else if (command == "wait 2" && Number(words[1], out x))
		Runner.Wait(x);
	else if (command == "screen 1")
		Show();
	else if (command == "alert 2" && (words[1] == "guns" || words[1] == "levels"))
	{
		if (words[1] == "guns")
			NativeAlertExample.ShowAlert();
		else
			NativeAlertExample.ShowAlert1();
	}
	else if (command == "answer 2")
		NativeAlertListener.Answer(words[1] == "cancel" ? null : words[1]);
	else if (words.Length > 0)
		Console.WriteLine("commands: tap X Y | wait S | screen | alert guns|levels | answer Yes|No|cancel | quit");
}

static bool Number(string word, out float value)
{
	return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
}

static void Show()
{
	foreach (GameObject o in Runner.Objects.Where(o => o.activeInHierarchy))
	{
		Console.WriteLine("object " + o.name + " [" + o.tag + "] " + o.transform.position);
		GUIText text = o.GetComponent<GUIText>();
		if (text && text.enabled)
			Console.WriteLine("  text: " + text.text);
		GUITexture texture = o.GetComponent<GUITexture>();
		if (texture && texture.enabled)
			Console.WriteLine("  texture " + o.name + ": " + texture.GetScreenRect());
	}
}
