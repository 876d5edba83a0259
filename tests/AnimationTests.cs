/*
 * Plays example scenes through engine frames and checks the animators: how parts move, turn, scale
 * and fade between key frames, which events reach scripts on the animator's object, and looping or
 * holding at the end. It also covers stopping nested animators, adding and removing parts, and
 * version 2's colour, offsets, held values and sound sync.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AnimationTests : WorldTest
{
	// a body turning from 10 to 350 by frame 10, and a head shown from frame 20
	static readonly string[] Walk = {
		"30",
		"0,body,0,0,10,1,1,100,start|10,body,100,200,350,3,5,0,step|30,body,300,0,10,1,1,100",
		"20,zzz_head,0,0,0,1,1,100",
	};

	/// <summary>
	/// Added to the animator's object, so the events the animator sends up the hierarchy by method
	/// name reach it; it keeps each event's type, or "ended", in order, and the sender.
	/// </summary>
	class Recorder : MonoBehaviour
	{
		public List<string> m_Events = new List<string>();
		public DTMonoBehaviour m_Sender;

		void Event_AnimEvent(DTEvent evt) {
			m_Events.Add(((DTFlashAnimationEvent)evt).GetEventType());
			m_Sender = evt.GetSender();
		}

		void Event_AnimEnded(DTEvent evt) {
			m_Events.Add("ended");
		}
	}

	// the example's scene for these lines
	public static GameObject Scene(bool bVersion2, params string[] lines) {
		// Build has read every line by the time it returns, so the file can go at once.
		string szPath = Path.GetTempFileName();
		File.WriteAllLines(szPath, lines);
		GameObject scene = AnimationScene.Build(bVersion2, szPath);
		File.Delete(szPath);
		return scene;
	}

	public static GameObject Part(GameObject scene, string szName) {
		return scene.transform.Find("Parts").Find(szName).gameObject;
	}

	static DTFlashAnimator Animator(GameObject scene) {
		return (DTFlashAnimator)scene.GetComponent(typeof(DTFlashAnimator));
	}

	/// <summary>
	/// The frames run as one engine frame, so Update sees the whole span in one deltaTime.
	/// </summary>
	static void Frames(float fFrames) {
		Engine.Frame(fFrames / 30);
	}

	[Fact]
	public void DefaultAnimationMovesTurnsScalesAndFadesParts() {
		GameObject scene = Scene(false, Walk);
		Recorder recorder = scene.AddComponent<Recorder>();
		Engine.Frame(0);
		Frames(4.5f);
		Transform body = Part(scene, "body").transform;
		// At 4.5 frames the body shows frame 5, halfway between key frames 0 and 10: x 0 to 100
		// gives 50, read as 0.05; rotation 10 to 350 meets at 0 the short way; scales 2 and 3;
		// alpha 0.5.
		Assert.Equal(0.05f, body.localPosition.x, 4);
		Assert.Equal(0.1f, body.localPosition.y, 4);
		Assert.Equal(0, body.localRotation.eulerAngles.z, 3);
		Assert.Equal(2, body.localScale.x, 4);
		Assert.Equal(3, body.localScale.y, 4);
		Assert.Equal(0.5f, body.renderer.material.color.a, 4);
		Assert.Equal(0.5f, ((DTFlashAnimationPart)body.GetComponent(typeof(DTFlashAnimationPart))).m_fAlpha, 4);
		// The head's track starts at frame 20.
		Assert.False(Part(scene, "zombie_head").activeSelf);
		Frames(5);
		Assert.Equal(new[] { "start", "step" }, recorder.m_Events);
		Assert.Same(Animator(scene), recorder.m_Sender);
	}

	[Fact]
	public void EndsThenLoopsOrHolds() {
		GameObject looping = Scene(false, Walk);
		GameObject holding = Scene(false, Walk);
		Animator(holding).m_bLoopAnim = false;
		Recorder recorder = looping.AddComponent<Recorder>();
		Recorder held = holding.AddComponent<Recorder>();
		Engine.Frame(0);
		// 29.5 frames reach the end of 30: the looping scene reports it, starts over with the
		// frame 0 event, and shows frame 0 again.
		Frames(29.5f);
		Assert.Equal(new[] { "start", "step", "ended", "start" }, recorder.m_Events);
		Assert.Equal(0, Part(looping, "body").transform.localPosition.x, 4);
		Assert.False(Part(looping, "zombie_head").activeSelf);
		Frames(1);
		// The held scene stays on frame 30, x 300 read as 0.3, with the head shown, and later
		// frames add no second end.
		Assert.Equal(0.3f, Part(holding, "body").transform.localPosition.x, 4);
		Assert.True(Part(holding, "zombie_head").activeSelf);
		Frames(3);
		Assert.Equal(new[] { "start", "step", "ended" }, held.m_Events);
	}

	[Fact]
	public void StopsAndResumesNestedAnimators() {
		GameObject outer = Scene(false, Walk);
		GameObject inner = Scene(false, Walk);
		inner.transform.parent = outer.transform;
		Engine.Frame(0);
		Frames(4.5f);
		// Stopping passes down to the nested animator: both hold frame 5 through 3 more frames.
		Animator(outer).StopAnimRecursively();
		Frames(3);
		Assert.Equal(0.05f, Part(inner, "body").transform.localPosition.x, 4);
		Assert.Equal(0.05f, Part(outer, "body").transform.localPosition.x, 4);
		// Resuming does not pass down: only the outer body reaches frame 6, x 0.06.
		Animator(outer).ResumeAnim();
		Frames(1);
		Assert.Equal(0.06f, Part(outer, "body").transform.localPosition.x, 4);
		Assert.Equal(0.05f, Part(inner, "body").transform.localPosition.x, 4);
	}

	[Fact]
	public void PartsAreNamedLayeredAndRemoved() {
		// Both tracks name "body"; the extra one from Holder takes the second track, x 200 read as
		// 0.2.
		GameObject scene = Scene(false, "10", "0,body,100,0,0,1,1,100", "0,body,200,0,0,1,1,100");
		GameObject holder = new GameObject("Holder");
		GameObject second = new GameObject("body");
		second.transform.parent = holder.transform;
		second.AddComponent<Renderer>();
		second.AddComponent<DTFlashAnimationPart>();
		Animator(scene).AddParts(holder.transform);
		GameObject body = Part(scene, "body");
		PackedSprite sprite = body.AddComponent<PackedSprite>();
		sprite.managed = true;
		sprite.manager = body.AddComponent<SpriteManager>();
		Engine.Frame(0);
		Assert.Equal(0.1f, body.transform.localPosition.x, 4);
		Assert.Equal(0.2f, second.transform.localPosition.x, 4);
		Assert.Equal(20000, sprite.m_iDrawLayer);
		Material material = body.renderer.material;
		// The material is kept first since its renderer goes with the part, and a frame passes
		// before the check, as Unity destroys objects at the end of a frame.
		Animator(scene).RemoveParts(new List<object> { body.transform }, true);
		Engine.Frame(1 / 30f);
		Assert.False(body);
		Assert.False(material);
	}

	[Fact]
	public void Version2ColoursHoldsAndOffsetsParts() {
		GameObject scene = Scene(true, "30", "0,body,10,20,0,0,0,1,1,100,100,1|10,body,10,20,100,0,0,1,1,50,60,1",
			"0,arm,0,0,0,0,0,1,1,100,100,0|10,arm,0,0,100,0,0,1,1,100,100,1");
		DTFlashAnimationPart2 body = (DTFlashAnimationPart2)Part(scene, "body").GetComponent(typeof(DTFlashAnimationPart2));
		body.m_Sprite = body.gameObject.AddComponent<SpriteBase>();
		Engine.Frame(0);
		Frames(4.5f);
		Color color = body.renderer.material.color;
		Assert.Equal(new[] { 0.4f, 0.4f, 0.4f, 0.75f }, new[] { color.r, color.g, color.b, color.a }, new FloatComparer());
		Assert.Equal(0.01f, body.m_Sprite.m_vOffset.x, 4);
		Assert.Equal(0.02f, body.m_Sprite.m_vOffset.y, 4);
		Assert.Equal(0.05f, body.transform.localPosition.x, 4);
		// The arm's first key frame has its tween flag at 0, so the arm holds x 0 and does not
		// move toward 100.
		Assert.Equal(0, Part(scene, "arm").transform.localPosition.x);
		((DTFlashAnimator2)scene.GetComponent(typeof(DTFlashAnimator2))).m_bLoopAnim = false;
		Recorder recorder = scene.AddComponent<Recorder>();
		// its end, then a frame past it: a held animation tells its end once
		Frames(26);
		Frames(1);
		Assert.Equal(new[] { "ended" }, recorder.m_Events);
	}

	[Fact]
	public void Version2MultipliesAParentPartsColour() {
		GameObject outer = Scene(true, "30", "0,inner,0,0,0,0,0,1,1,50,100,1");
		GameObject innerRoot = Part(outer, "inner");
		Transform innerParts = new GameObject("Parts").transform;
		innerParts.parent = innerRoot.transform;
		GameObject child = new GameObject("child");
		child.transform.parent = innerParts;
		child.AddComponent<Renderer>();
		child.AddComponent<DTFlashAnimationPart2>();
		DTFlashAnimator2 inner = innerRoot.AddComponent<DTFlashAnimator2>();
		inner.AddAnimation("a", new List<string> { "30", "0,child,0,0,0,0,0,1,1,100,50,1" });
		inner.m_szDefaultAnim = "a";
		Engine.Frame(0);
		Color color = child.renderer.material.color;
		// The child's alpha is its own 100 times the parent part's 50, giving 0.5.
		Assert.Equal(new[] { 0.25f, 0.25f, 0.25f, 0.5f }, new[] { color.r, color.g, color.b, color.a }, new FloatComparer());
	}

	[Fact]
	public void Version2FollowsItsSoundAndWarnsOfUnknownAnimations() {
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		GameObject scene = Scene(true, "30", "0,body,0,0,0,0,0,1,1,100,100,1|10,body,0,0,100,0,0,1,1,100,100,1");
		DTFlashAnimator2 animator = (DTFlashAnimator2)scene.GetComponent(typeof(DTFlashAnimator2));
		// At speed 0 the body still reaches 0.05, so the time comes from the playing sound, whose
		// time each engine frame advances.
		animator.m_fAnimationSpeed = 0;
		animator.m_SyncSound = scene.AddComponent<AudioSource>();
		animator.m_SyncSound.clip = new AudioClip();
		animator.m_SyncSound.Play();
		Engine.Frame(0);
		Frames(4.5f);
		Assert.Equal(0.05f, Part(scene, "body").transform.localPosition.x, 4);
		string szPlaying = animator.GetCurrentAnim();
		// An unknown name leaves the current animation playing and logs a warning.
		animator.PlayAnim("run");
		Assert.Equal(szPlaying, animator.GetCurrentAnim());
		Assert.Contains("The animation run was not found.", log.ToString());
	}

	/// <summary>
	/// Compares within 0.0001; the constant hash keeps values counted equal from differing by hash.
	/// </summary>
	class FloatComparer : IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.0001f; }
		public int GetHashCode(float f) { return 0; }
	}
}
