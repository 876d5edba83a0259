// Stand-in for the Unity engine (UnityEngine.dll), which is not rebuilt here: a plain world of objects,
// components and frames, enough for the game's scripts to run. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string m_szName = "";
		internal bool m_bDestroyed;

		virtual public string name { get { return m_szName; } set { m_szName = value; } }

		// false once null or destroyed, as in Unity
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.m_bDestroyed;
		}

		/// <summary>
		/// This releases the object at once, so it is gone before this call returns, whereas Unity
		/// delays the destruction to the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj) obj.Release();
		}

		public static void DestroyObject(Object obj) {
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			Component component = target as Component;
			((GameObject)(component ? component.gameObject : target)).m_bKeep = true;
		}

		virtual internal void Release() {
			m_bDestroyed = true;
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_bActive = true;
		internal bool m_bKeep;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.m_Objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public bool activeSelf { get { return m_bActive; } }
		public bool activeInHierarchy { get { return m_bActive && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.m_GameObject = this;
			// public strings start empty, as Unity's serializer leaves them
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.FieldType == typeof(string) && field.GetValue(component) == null)
					field.SetValue(component, "");
			m_Components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour) {
				// Awake runs here even when the object is inactive in the hierarchy, whereas Unity
				// waits to call Awake until the object first becomes active.
				behaviour.Call("Awake");
				if (activeInHierarchy) behaviour.Call("OnEnable");
			}
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach (Component component in m_Components)
				if (type.IsInstanceOfType(component)) return component;
			return null;
		}

		public void SetActive(bool value) {
			bool bWasActive = activeInHierarchy;
			m_bActive = value;
			if (bWasActive != activeInHierarchy) Activated(value);
		}

		// tells the behaviours here and below that they are now enabled or disabled
		void Activated(bool bActive) {
			foreach (Component component in m_Components.ToArray())
				if (component is MonoBehaviour) ((MonoBehaviour)component).Call(bActive ? "OnEnable" : "OnDisable");
			foreach (Transform child in transform)
				if (child.gameObject.m_bActive) child.gameObject.Activated(bActive);
		}

		// takes its components and children with it
		override internal void Release() {
			foreach (Transform child in transform) child.gameObject.Release();
			for (int i = m_Components.Count - 1; i > 0; i--) m_Components[i].Release();
			transform.parent = null;
			transform.Release();
			Engine.m_Objects.Remove(this);
			base.Release();
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		override public string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public Component GetComponent(Type type) {
			return m_GameObject.GetComponent(type);
		}

		override internal void Release() {
			m_GameObject.m_Components.Remove(this);
			base.Release();
		}
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;

		// no rotation or scale in it
		public Vector3 position {
			get { return m_Parent ? m_Parent.position + localPosition : localPosition; }
			set { localPosition = m_Parent ? value - m_Parent.position : value; }
		}

		public Transform parent {
			get { return m_Parent; }
			set {
				if (m_Parent) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value) value.m_Children.Add(this);
			}
		}

		/// <summary>
		/// This matches only direct children by their exact name, whereas Unity's Find also takes a
		/// path such as a/b through nested children.
		/// </summary>
		public Transform Find(string name) {
			foreach (Transform child in m_Children)
				if (child.name == name) return child;
			return null;
		}

		public IEnumerator GetEnumerator() {
			return m_Children.ToArray().GetEnumerator();
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public class MonoBehaviour : Component
	{
		internal bool m_bStarted;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, null, methodName, time);
		}

		// calls the method on each behaviour of this object and of its parents
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) {
			for (Transform each = transform; each; each = each.parent)
				foreach (Component component in each.gameObject.m_Components.ToArray())
					if (component is MonoBehaviour) ((MonoBehaviour)component).Call(methodName, value);
		}

		// the engine's calls: by name, at any visibility, on the most derived declaration
		internal bool Call(string szMethod, params object[] args) {
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == szMethod && method.GetParameters().Length == args.Length) {
						try {
							method.Invoke(this, args);
						}
						catch (TargetInvocationException e) {
							ExceptionDispatchInfo.Capture(e.InnerException).Throw();
						}
						return true;
					}
			return false;
		}

		override internal void Release() {
			if (m_GameObject.activeInHierarchy) Call("OnDisable");
			base.Release();
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) {
			return (ScriptableObject)Activator.CreateInstance(type);
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		Material m_Material = new Material();
		bool m_bOwnMaterial;

		public Material sharedMaterial { get { return m_Material; } set { m_Material = value; } }

		// the first read gives this renderer its own copy of the shared material
		public Material material {
			get {
				if (!m_bOwnMaterial) {
					m_Material = new Material(m_Material);
					m_bOwnMaterial = true;
				}
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// This is a writable field in this stub, whereas in Unity isPlaying is a read-only
		/// property.
		/// </summary>
		public bool isPlaying;
		// advances with the engine's time while playing
		public float time;

		public void Play() {
			Debug.Log("play " + clip.name);
			time = 0;
			isPlaying = true;
		}
	}
}
