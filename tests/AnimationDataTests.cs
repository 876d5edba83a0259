/*
 * Loads both versions of the animation text into tracks, key frames and events and checks each
 * field. It also checks that a second load replaces the first, and that the two containers keep
 * data under a name, either for an animator to play or to give back as given.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AnimationDataTests : WorldTest
{
	[Fact]
	public void Version1LoadsTracksKeyFramesAndEvents() {
		DTFlashAnimation anim = (DTFlashAnimation)ScriptableObject.CreateInstance(typeof(DTFlashAnimation));
		// Fields are split by commas and key frames by "|", and the duration comes first; a
		// version 1 key frame is a time, a name, six numbers and any events, and "5,ping" gives an
		// empty name and the event "ping".
		anim.LoadData(new List<object> { "40", "0,zzz_a,1,2,3,4,5,6,go,now|10,z_b,1,1,1,1,1,1", "5,ping" });
		Assert.Equal(40, anim.m_fDuration);
		Assert.Equal(2, anim.m_Tracks.Count);
		DTFlashAnimationTrack track = (DTFlashAnimationTrack)anim.m_Tracks[0];
		DTFlashAnimationKeyFrame first = (DTFlashAnimationKeyFrame)track.m_KeyFrames[0];
		DTFlashAnimationKeyFrame second = (DTFlashAnimationKeyFrame)track.m_KeyFrames[1];
		Assert.Equal(new[] { 1f, 2, 3, 4, 5, 6 }, new[] { first.m_fPosX, first.m_fPosY, first.m_fRot, first.m_fScaleX, first.m_fScaleY, first.m_fAlpha });
		Assert.Equal(new object[] { "go", "now" }, first.m_Events);
		// The loader is expected to turn the "zzz_" and "z_" prefixes into "zombie_", which
		// version 2 leaves as they are.
		Assert.Equal("zombie_a", first.m_szObjectName);
		Assert.Equal("zombie_b", second.m_szObjectName);
		Assert.Equal(10, second.m_fTime);
		Assert.Null(second.m_Events);
		DTFlashAnimationKeyFrame ping = (DTFlashAnimationKeyFrame)((DTFlashAnimationTrack)anim.m_Tracks[1]).m_KeyFrames[0];
		Assert.Equal(string.Empty, ping.m_szObjectName);
		Assert.Equal(new object[] { "ping" }, ping.m_Events);
		// A second load replaces the tracks: one is left, and the old track tests false, as a
		// destroyed Unity object does.
		anim.LoadData(new List<object> { "5", "0,c,0,0,0,1,1,100" });
		Assert.Single(anim.m_Tracks);
		Assert.False(track);
	}

	[Fact]
	public void Version2LoadsTransformBrightnessAndTween() {
		DTFlashAnimation2 anim = (DTFlashAnimation2)ScriptableObject.CreateInstance(typeof(DTFlashAnimation2));
		// A version 2 key frame has two transform numbers before the position and a brightness
		// after the alpha, then a tween flag where 0 reads as false and 1 as true.
		anim.LoadData(new List<object> { "40", "0,z_a,1,2,3,4,5,6,7,8,9,0,go|10,b,1,1,1,1,1,1,1,1,1,1", "5,ping" });
		DTFlashAnimationTrack2 track = (DTFlashAnimationTrack2)anim.m_Tracks[0];
		DTFlashAnimationKeyFrame2 first = (DTFlashAnimationKeyFrame2)track.m_KeyFrames[0];
		Assert.Equal("z_a", first.m_szObjectName);
		Assert.Equal(new[] { 1f, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { first.m_fTransformX, first.m_fTransformY, first.m_fPosX, first.m_fPosY, first.m_fRot, first.m_fScaleX, first.m_fScaleY, first.m_fAlpha, first.m_fBrightness });
		Assert.False(first.m_bTween);
		Assert.True(((DTFlashAnimationKeyFrame2)track.m_KeyFrames[1]).m_bTween);
		Assert.Equal(new object[] { "go" }, first.m_Events);
		Assert.Equal(new object[] { "ping" }, ((DTFlashAnimationKeyFrame2)((DTFlashAnimationTrack2)anim.m_Tracks[1]).m_KeyFrames[0]).m_Events);
		anim.LoadData(new List<object> { "5" });
		Assert.Empty(anim.m_Tracks);
	}

	[Fact]
	public void ContainersHandTheirAnimationsOn() {
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		GameObject scene = AnimationTests.Scene(false, "10", "0,body,0,0,0,1,1,100");
		DTFlashAnimationContainer container = scene.AddComponent<DTFlashAnimationContainer>();
		container.AddAnimation("walk", new List<object> { "10", "0,body,100,0,0,1,1,100" });
		Engine.Frame(0);
		DTFlashAnimator animator = (DTFlashAnimator)scene.GetComponent(typeof(DTFlashAnimator));
		animator.PlayAnimFromData("walk", container.GetAnimation("walk"));
		Assert.Equal("walk", animator.GetCurrentAnim());
		// The walk data puts the body at Flash x 100, which the part shows at once as local x 0.1.
		Assert.Equal(0.1f, AnimationTests.Part(scene, "body").transform.localPosition.x, 4);
		Assert.Null(container.GetAnimation("run"));
		DTFlashAnimationContainer2 container2 = scene.AddComponent<DTFlashAnimationContainer2>();
		List<object> data = new List<object> { "10" };
		container2.AddAnimation("walk", data);
		Assert.Same(data, container2.GetAnimation("walk"));
		Assert.Null(container2.GetAnimation("run"));
		// Each container's failed lookup of "run" logs the warning once, so the log splits into
		// three pieces.
		Assert.Equal(3, log.ToString().Split("The default animation run was not found.").Length);
	}
}
