/*
 * Checks the shared helpers: FileIO's writing, appending and reading of lines, and the Maths
 * helpers through worked values. It also checks how the item button delegate turns pointer events
 * into calls on its owner, and that BasicGame outlives a level load.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class FrameworkTests : WorldTest
{
	[Fact]
	public void FileIOWritesAppendsAndReadsLines() {
		string szPath = Path.GetTempFileName();
		Assert.True(FileIO.WriteStringToFile(szPath, "one\ntwo\n", false));
		Assert.True(FileIO.WriteStringToFile(szPath, "three", true));
		// A trailing newline adds no empty line, and the appended text becomes the third line; a
		// missing file reads as no lines.
		Assert.Equal(new object[] { "one", "two", "three" }, FileIO.ReadFileToStrings(szPath).ToArray());
		Assert.True(FileIO.FileExists(szPath));
		File.Delete(szPath);
		Assert.False(FileIO.FileExists(szPath));
		Assert.Empty(FileIO.ReadFileToStrings(szPath));
	}

	[Fact]
	public void MathsInterpolatesRoundsAndDraws() {
		Assert.Equal(2, Maths.InterpolateNumber(0, 10, 2, 1));
		Assert.Equal(8, Maths.InterpolateNumber(10, 0, 2, 1));
		// Values move toward the target and stop there: 9 toward 10 with 5 gives 10, not 14.
		Assert.Equal(10, Maths.InterpolateNumber(9, 10, 5, 1));
		Assert.Equal(1, Maths.DeltaInterpolateTo(1, 5, 0, 10));
		Assert.Equal(1.00005f, Maths.DeltaInterpolateTo(1, 1.00005f, 1, 1));
		Assert.Equal(10, Maths.DeltaInterpolateTo(0, 10, 1, 5));
		// 0 toward 10 with 0.1 and 1 gives 1, a tenth of the gap; with 1 and 5 it stops at 10.
		Assert.Equal(1, Maths.DeltaInterpolateTo(0, 10, 0.1f, 1), 4);
		Assert.Equal(1.5f, Maths.Round(1.26f, 0.5f));
		Assert.True(Maths.Approximately(1, 1.05f));
		Assert.False(Maths.Approximately(1, 1.2f));
		HashSet<int> drawn = new HashSet<int>();
		// 200 draws from RandomInt(3) are expected to cover 0, 1 and 2 and nothing else.
		for (int i = 0; i < 200; i++) drawn.Add(Maths.RandomInt(3));
		Assert.Equal(new[] { 0, 1, 2 }, new SortedSet<int>(drawn));
	}

	class ButtonOwner : MonoBehaviour
	{
		public List<string> m_Calls = new List<string>();
		void OnButtonDown() { m_Calls.Add("down"); }
		void OnButtonUp() { m_Calls.Add("up"); }
		void OnButtonMove() { m_Calls.Add("move"); }
	}

	static List<string> Press(POINTER_INFO.INPUT_EVENT evt, float fDragX) {
		ButtonOwner owner = new GameObject("Button").AddComponent<ButtonOwner>();
		ZGItemButtonDelegate button = new ZGItemButtonDelegate();
		button.SetOwner(owner);
		POINTER_INFO ptr = new POINTER_INFO { evt = evt, devicePos = new Vector3(fDragX, 0, 0) };
		button.OnInput(ref ptr);
		// A frame runs before the calls are read, so a call the delegate leaves to the engine's
		// schedule also lands.
		Engine.Frame(1 / 30f);
		return owner.m_Calls;
	}

	[Fact]
	public void ItemButtonDelegateCallsItsOwner() {
		Assert.Equal(new[] { "down" }, Press(POINTER_INFO.INPUT_EVENT.PRESS, 0));
		Assert.Equal(new[] { "up" }, Press(POINTER_INFO.INPUT_EVENT.RELEASE, 0));
		Assert.Equal(new[] { "up" }, Press(POINTER_INFO.INPUT_EVENT.RELEASE_OFF, 0));
		Assert.Equal(new[] { "up" }, Press(POINTER_INFO.INPUT_EVENT.TAP, 0));
		// With origPos at 0, a drag of 14 along x calls nothing and a drag of 15 calls
		// OnButtonMove.
		Assert.Empty(Press(POINTER_INFO.INPUT_EVENT.DRAG, 14));
		Assert.Equal(new[] { "move" }, Press(POINTER_INFO.INPUT_EVENT.DRAG, 15));
	}

	[Fact]
	public void BasicGameIsTheInstanceAndOutlivesALevelLoad() {
		BasicGame game = new GameObject("BasicGame").AddComponent<BasicGame>();
		GameObject other = new GameObject("Other");
		Assert.Same(game, BasicGame.GetInstance());
		Application.LoadLevel("Next");
		Engine.Frame(1 / 30f);
		Assert.True(game);
		Assert.False(other);
	}
}
