using System;
using System.Globalization;
using UnityEngine;

// The host: Unity's part, as far as the game needs it. It builds the levels, runs frames of 1/30 s
// and turns the commands typed on standard input into waits, taps and keys.
public static class Program
{
	public static void Main(string[] args) {
		if (args.Length == 2 && (args[0] == "anim" || args[0] == "anim2")) AnimationScene.Build(args[0] == "anim2", args[1]);
		else {
			Levels.Register();
			Application.LoadLevel("ChartboostIntro");
			Engine.LoadPendingLevel();
		}
		string szLine;
		while (!Engine.QuitAsked && (szLine = Console.ReadLine()) != null) Command(szLine);
	}

	public static void Command(string szLine) {
		string[] words = szLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string szVerb = words.Length == 2 ? words[0] : "";
		GameObject target = szVerb == "tap" || szVerb == "show" ? Engine.Find(words[1]) : null;
		float fSeconds;
		KeyCode key;
		if (szVerb == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fSeconds)) {
			for (int i = 0; i < Math.Round(fSeconds * 30) && !Engine.QuitAsked; i++) Engine.Frame(1 / 30f);
		}
		else if (szVerb == "key" && Enum.TryParse(words[1], out key)) Engine.PressKey(key);
		else if ((szVerb == "tap" || szVerb == "show") && !target) Console.WriteLine("no object named " + words[1]);
		else if (szVerb == "tap") Tap(target);
		else if (szVerb == "show") {
			Transform transform = target.transform;
			Renderer renderer = target.renderer;
			Console.WriteLine(target.name + ": active " + target.activeSelf + ", position " + transform.localPosition + ", scale " + transform.localScale
				+ (renderer ? ", alpha " + renderer.sharedMaterial.color.a.ToString("F2", CultureInfo.InvariantCulture) : ""));
		}
		else Console.WriteLine("unknown command: " + szLine);
	}

	// a tap reaches only an active button, as on the screen
	static void Tap(GameObject target) {
		UIActionBtn button = target.GetComponent(typeof(UIActionBtn)) as UIActionBtn;
		if (!button || !target.activeInHierarchy) {
			Console.WriteLine(target.name + " is no active button");
			return;
		}
		POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP };
		button.OnInput(ref ptr);
	}
}
