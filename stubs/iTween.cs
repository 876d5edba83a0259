// Stand-in for iTween, written from the calls in Game.cs: a tween is a component on its target that moves,
// scales or fades it over "time" seconds along "easetype", ends on the exact end value and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuart, easeInQuad, easeOutQuad }

	string m_szType;
	Hashtable m_Args;
	Vector3 m_vFrom;
	Vector3 m_vTo;
	float m_fElapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, "move", args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, "scale", args, false);
	}

	// puts the scale at the values given and brings it back to where it was
	public static void ScaleFrom(GameObject target, Hashtable args) {
		Launch(target, "scale", args, true);
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, "fade", args, false);
	}

	// leaves the target where its tweens have brought it
	public static void Stop(GameObject target) {
		while (target.GetComponent(typeof(iTween))) Destroy(target.GetComponent(typeof(iTween)));
	}

	static void Launch(GameObject target, string szType, Hashtable args, bool bFrom) {
		iTween tween = target.AddComponent<iTween>();
		tween.m_szType = szType;
		tween.m_Args = args;
		Vector3 vNow = tween.GetValue();
		Vector3 vGiven = szType == "fade" ? new Vector3(Number(args, "alpha", vNow.x), 0, 0)
			: new Vector3(Number(args, "x", vNow.x), Number(args, "y", vNow.y), Number(args, "z", vNow.z));
		tween.m_vFrom = bFrom ? vGiven : vNow;
		tween.m_vTo = bFrom ? vNow : vGiven;
		tween.SetValue(tween.m_vFrom);
	}

	// numbers may come as int or float
	static float Number(Hashtable args, string szKey, float fDefault) {
		return args.ContainsKey(szKey) ? Convert.ToSingle(args[szKey]) : fDefault;
	}

	virtual public void Update() {
		m_fElapsed += Time.deltaTime;
		float t = Mathf.Min(m_fElapsed / Number(m_Args, "time", 1), 1);
		if (t >= 1) {
			SetValue(m_vTo);
			Destroy(this);
			return;
		}
		switch (m_Args.ContainsKey("easetype") ? (EaseType)m_Args["easetype"] : EaseType.linear) {
			case EaseType.easeOutQuart: t = 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t); break;
			case EaseType.easeInQuad: t = t * t; break;
			case EaseType.easeOutQuad: t = t * (2 - t); break;
		}
		SetValue(m_vFrom + (m_vTo - m_vFrom) * t);
	}

	bool IsLocal() {
		return m_Args.ContainsKey("islocal") && (bool)m_Args["islocal"];
	}

	// the tweened value: a position, a scale, or an alpha in x
	Vector3 GetValue() {
		if (m_szType == "scale") return transform.localScale;
		if (m_szType == "fade") return new Vector3(renderer.material.color.a, 0, 0);
		return IsLocal() ? transform.localPosition : transform.position;
	}

	void SetValue(Vector3 value) {
		if (m_szType == "scale") transform.localScale = value;
		else if (m_szType == "fade") {
			Color color = renderer.material.color;
			color.a = value.x;
			renderer.material.color = color;
		}
		else if (IsLocal()) transform.localPosition = value;
		else transform.position = value;
	}
}
