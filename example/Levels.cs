/*
 * Registers four named level builders with the engine, and each builder fills its level with blank
 * objects and components. The intro's scene to go is PreGameLoading and the loader's is Game.
 * BuildGame links new empty objects into Game's fields, then uses reflection on Game's own fields
 * and methods to name its clips and soundboard buttons.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// What each of the game's scenes held, built as blank objects: there are no scenes and no art here
public static class Levels
{
	public static void Register() {
		Engine.RegisterLevel("ChartboostIntro", BuildIntro);
		Engine.RegisterLevel("PreGameLoading", BuildLoading);
		Engine.RegisterLevel("Game", BuildGame);
		Engine.RegisterLevel("ChartboostOutro", BuildOutro);
	}

	static void BuildIntro() {
		new GameObject("ChartboostIntro").AddComponent<ChartboostIntro>().m_szSceneToGo = "PreGameLoading";
	}

	static void BuildLoading() {
		new GameObject("PreGameLoading").AddComponent<PreGameLoading>().m_szSceneToGo = "Game";
	}

	static void BuildOutro() {
		new GameObject("ChartboostOutro").AddComponent<ChartboostOutro>();
	}

	static void BuildGame() {
		GameObject gameObject = new GameObject("Game");
		gameObject.AddComponent<AudioSource>();
		Game game = gameObject.AddComponent<Game>();
		game.m_Soundboard = new GameObject("Soundboard");
		game.m_Menu = new GameObject("Menu");
		game.m_Presents = new GameObject("Presents");
		game.m_Creepo = new GameObject("Creepo");
		game.m_Picture = new GameObject("Picture");
		game.m_Picture2 = new GameObject("Picture2");
		game.m_Circle = new GameObject("Circle");
		game.m_Garnetia = new GameObject("Garnetia");
		game.m_BlackScreen = new GameObject("BlackScreen");
		game.m_BlackScreen.AddComponent<Renderer>();
		// The Start button calls OnStart on the game, which is why the loop below leaves OnStart
		// out of the soundboard.
		game.m_StartButton = new GameObject("Start").AddComponent<UIActionBtn>();
		game.m_StartButton.scriptWithMethodToInvoke = game;
		game.m_StartButton.methodToInvoke = "OnStart";
		// Each public AudioClip field of Game gets a blank clip named after the field without its
		// first two characters, so a field m_Pop gets a clip named Pop.
		foreach (FieldInfo field in typeof(Game).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(game, Clip(field.Name.Substring(2)));

		// a button on the soundboard for each handler but OnStart, named as the handler without "On"
		game.m_Buttons = new GameObject("Buttons").transform;
		game.m_Buttons.parent = game.m_Soundboard.transform;
		List<GameButton> buttons = new List<GameButton>();
		// DeclaredOnly keeps out the public methods that Game inherits, so only handlers declared
		// on Game itself become buttons, each with a clip of its button's name.
		foreach (MethodInfo handler in typeof(Game).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (handler.Name.StartsWith("On") && handler.Name != "OnStart") {
				GameObject buttonObject = new GameObject(handler.Name.Substring(2));
				buttonObject.transform.parent = game.m_Buttons;
				GameButton button = buttonObject.AddComponent<GameButton>();
				button.m_Sound = Clip(buttonObject.name);
				buttonObject.AddComponent<UIActionBtn>();
				buttons.Add(button);
			}
		game.m_AllButtons = buttons.ToArray();
		// This needs a public handler OnButtonPicture on Game; without one, Find gives null and
		// reading gameObject throws a NullReferenceException.
		game.m_PictureButton = game.m_Buttons.Find("ButtonPicture").gameObject;
	}

	static AudioClip Clip(string szName) {
		return new AudioClip { name = szName };
	}
}
