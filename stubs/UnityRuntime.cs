// Stand-in for the Unity engine's runtime (UnityEngine.dll): time, input, the log, levels and coroutines.
// Engine, at the end, is not in Unity: it is the host's side, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) {
			return Engine.m_Keys.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			// Writes the warning as a plain console line, the same as Log; Unity marks it as a
			// warning in its log.
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// the level is loaded at the end of the frame
		public static void LoadLevel(string name) {
			Engine.m_szPendingLevel = name;
		}

		public static void Quit() {
			// Only logs and raises QuitAsked; Unity closes the player here.
			Debug.Log("quit");
			Engine.QuitAsked = true;
		}

		public static void OpenURL(string url) {
			// Only logs the address; Unity opens it in the browser.
			Debug.Log("open " + url);
		}
	}

	public class WaitForSeconds
	{
		internal float m_fSeconds;

		public WaitForSeconds(float seconds) {
			m_fSeconds = seconds;
		}
	}

	// Not in Unity: runs the frames, holds the keys, builds the levels (scenes are not written, so the host
	// registers a builder for each level name) and empties the world between tests.
	public static class Engine
	{
		class Waiting
		{
			public MonoBehaviour m_Owner;
			public IEnumerator m_Routine;
			public string m_szMethod;
			public double m_dDue;
			public int m_iFrame;
		}

		internal static List<GameObject> m_Objects = new List<GameObject>();
		internal static HashSet<KeyCode> m_Keys = new HashSet<KeyCode>();
		internal static string m_szPendingLevel;
		static HashSet<KeyCode> m_NextKeys = new HashSet<KeyCode>();
		static List<Waiting> m_Waiting = new List<Waiting>();
		static Dictionary<string, Action> m_Levels = new Dictionary<string, Action>();
		static double m_dTime;
		static int m_iFrame;

		public static bool QuitAsked { get; internal set; }

		public static void RegisterLevel(string name, Action build) {
			m_Levels[name] = build;
		}

		// the key is down in the next frame
		public static void PressKey(KeyCode key) {
			m_NextKeys.Add(key);
		}

		// any object of the world by name, active or not
		public static GameObject Find(string name) {
			return m_Objects.Find(each => each.name == name);
		}

		public static void Frame(float seconds) {
			m_iFrame++;
			m_dTime += seconds;
			Time.deltaTime = seconds;
			m_Keys = m_NextKeys;
			m_NextKeys = new HashSet<KeyCode>();

			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject each in m_Objects.ToArray())
				foreach (Component component in each.m_Components)
					if (component is MonoBehaviour && each.activeInHierarchy) behaviours.Add((MonoBehaviour)component);
					else if (component is AudioSource && ((AudioSource)component).isPlaying) ((AudioSource)component).time += seconds;
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour && !behaviour.m_bStarted) {
					behaviour.m_bStarted = true;
					behaviour.Call("Start");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour) behaviour.Call("Update");

			foreach (Waiting waiting in m_Waiting.ToArray())
				if (waiting.m_iFrame < m_iFrame && waiting.m_dDue <= m_dTime + 0.0001) {
					m_Waiting.Remove(waiting);
					if (!waiting.m_Owner) continue;
					if (waiting.m_Routine != null) Resume(waiting.m_Owner, waiting.m_Routine);
					else waiting.m_Owner.Call(waiting.m_szMethod);
				}

			LoadPendingLevel();
		}

		// destroys every object not kept by DontDestroyOnLoad, then builds the level
		public static void LoadPendingLevel() {
			string szLevel = m_szPendingLevel;
			if (szLevel == null) return;
			m_szPendingLevel = null;
			foreach (GameObject each in m_Objects.ToArray())
				if (each && !each.transform.parent && !each.m_bKeep) Object.Destroy(each);
			Action build;
			if (m_Levels.TryGetValue(szLevel, out build)) build();
			Application.loadedLevelName = szLevel;
			Debug.Log("level " + szLevel);
		}

		public static void Reset() {
			foreach (GameObject each in m_Objects.ToArray()) Object.Destroy(each);
			m_Waiting.Clear();
			m_Levels.Clear();
			m_Keys.Clear();
			m_NextKeys.Clear();
			m_szPendingLevel = null;
			m_dTime = 0;
			m_iFrame = 0;
			Time.deltaTime = 0;
			Application.loadedLevelName = null;
			QuitAsked = false;
		}

		// runs the routine to its next yield
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule(owner, routine, null, wait != null ? wait.m_fSeconds : 0);
		}

		internal static void Schedule(MonoBehaviour owner, IEnumerator routine, string szMethod, float fDelay) {
			m_Waiting.Add(new Waiting { m_Owner = owner, m_Routine = routine, m_szMethod = szMethod, m_dDue = m_dTime + fDelay, m_iFrame = m_iFrame });
		}
	}
}
