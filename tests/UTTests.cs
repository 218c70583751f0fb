/*
 * Checks the UT helpers directly on the stub engine, and defines the base class that these tests
 * and GameTests share. Because Engine, Time, PlayerPrefs and Game keep static state, the base
 * constructor resets them before each test, and the console is captured so that tests can count
 * printed lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with an empty scene, fresh prefs, time running and what is printed captured.
public abstract class EngineTest {
	protected readonly StringWriter log = new StringWriter();
	protected EngineTest () {
		// All that the stubs print, such as animator changes and plug-in calls, lands in log, and
		// Lines counts it there.
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Engine.scene.Clear();
		Engine.quit = false;
		Time.timeScale = 1;
		Game.tuto = false;
	}
	/// <summary>
	/// TrimEnd drops a trailing carriage return, so a line matches whichever line ending the
	/// platform writes.
	/// </summary>
	protected int Lines (string line) { return log.ToString().Split('\n').Count(l => l.TrimEnd() == line); }
}

public class UTTests : EngineTest {
	class Receiver : MonoBehaviour {
		public int presses;
		void OnMouseDown () { presses++; }
	}

	[Fact]
	public void ColourDriftIsClampedToMinAndMaxAndRgbKeepsAlpha () {
		Color start = new Color(0.5f, 0.5f, 0.5f, 0.3f);
		// With both bounds at 0.5 nothing can drift. The RGB version keeps alpha at 0.3, while the
		// RGBA version clamps alpha to 0.5 too.
		Assert.Equal(start, UT.CorRGBRandomAdd(start, 0.5f, 0.5f, 0.1f));
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), UT.CorRGBARandomAdd(start, 0.5f, 0.5f, 0.1f));
		for (int i = 0; i < 20; i++) {
			Color drift = UT.CorRGBARandomAdd(new Color(0.5f, 0.5f, 0.5f, 0.5f), 1, 0, 0.1f);
			Color drawn = UT.CorRGBARandom(new Color(0, 1, 2, 3), new Color(0.1f, 1.1f, 2.1f, 3.1f));
			Assert.All(new[] { drift.r, drift.g, drift.b, drift.a }, v => Assert.InRange(v, 0.4f, 0.6f));
			Assert.All(new[] { drawn.r, drawn.g - 1, drawn.b - 2, drawn.a - 3 }, v => Assert.InRange(v, 0, 0.1001f));
		}
	}

	[Fact]
	public void RandomVectorsDrawEachComponentInItsOwnRange () {
		for (int i = 0; i < 20; i++) {
			Vector4 v4 = UT.Vector4Random(new Vector4(0, 1, 2, 3), new Vector4(0.5f, 1.5f, 2.5f, 3.5f));
			Vector3 v3 = UT.Vector3Random(new Vector3(0, 1, 2), new Vector3(0.5f, 1.5f, 2.5f));
			Vector2 v2 = UT.Vector2Random(new Vector2(0, 1), new Vector2(0.5f, 1.5f));
			Assert.All(new[] { v4.x, v4.y - 1, v4.z - 2, v4.w - 3, v3.x, v3.y - 1, v3.z - 2, v2.x, v2.y - 1 }, v => Assert.InRange(v, 0, 0.5001f));
		}
	}

	[Fact]
	public void GuiReSizeScalesA320x480LayoutToTheScreenInactiveOnesToo () {
		GameObject gui = new GameObject("gui");
		GUITexture texture = gui.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(10, 20, 30, 40);
		GUIText text = gui.AddComponent<GUIText>();
		text.pixelOffset = new Vector2(5, 6);
		text.fontSize = 16;
		gui.SetActive(false);
		// The stub screen is 640 x 960, twice 320 x 480, so the inset, the offset and the font
		// size all double, even on an inactive object.
		UT.GuiReSize(320, 480);
		Assert.Equal(new Rect(20, 40, 60, 80), texture.pixelInset);
		Assert.Equal(new Vector2(10, 12), text.pixelOffset);
		Assert.Equal(32, text.fontSize);
	}

	[Fact]
	public void TouchToMouseSendsOnMouseDownToTheColliderAndTheGuiTextureTouched () {
		GameObject box = new GameObject("box");
		box.AddComponent<Collider>();
		Receiver boxReceiver = box.AddComponent<Receiver>();
		GameObject button = new GameObject("button");
		button.AddComponent<GUITexture>().pixelInset = new Rect(300, 460, 40, 40);
		Receiver buttonReceiver = button.AddComponent<Receiver>();
		Input.held = true;
		// Screen point 320, 480 is the centre, world point 0, 0, where the unit box sits; it also
		// lies inside the button's inset, 300 to 340 by 460 to 500.
		Input.mousePosition = new Vector3(320, 480);
		UT.TouchToMouse();
		Input.held = false;
		Assert.Equal(1, boxReceiver.presses);
		Assert.Equal(1, buttonReceiver.presses);
	}

	[Fact]
	public void FacebookPostOpensTheSharerWithTitleAndSummaryEscaped () {
		UT.FacebookPostGET("u", "i", "a b&c", "d/e");
		Assert.Equal(1, Lines("OpenURL https://www.facebook.com/sharer/sharer.php?s=100+&p[url]=u+&p[images][0]=i+&p[title]=a+b%26c+&p[summary]=d%2Fe"));
	}

	[Fact]
	public void FrameAnimationAdvancesFpsFramesASecondAndWraps () {
		Time.time = 3.2f;
		// At 3.2 s and 8 frames a second, 25.6 frames have passed, which is 1.6 after wrapping at
		// 4, so the loop shows frame 1.
		Assert.Equal(1.6f, UT.AninFrame(4, 8), 3);
		Sprite[] frames = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		Assert.Same(frames[1], UT.AnimeLoop(frames, 8));
	}

	[Fact]
	public void MD5GivesTheLowercaseHexDigest () {
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", UT.MD5("abc"));
	}

	[Fact]
	public void OneScreenFadeCallCoversTheScreenWithWhiteTintedToTheColourAndAlphaF () {
		UT.ScreenFade(0.25f, new Color(1, 0, 0));
		GUITexture fade = GameObject.Find("ScreenFadeGameObject").guiTexture;
		Assert.Equal(Color.white, ((Texture2D)fade.texture).GetPixel(0, 0));
		// The fade covers the whole 640 x 960 stub screen.
		Assert.Equal(new Rect(0, 0, 640, 960), fade.pixelInset);
		Assert.Equal(new Color(1, 0, 0, 0.25f), fade.color);
	}
}
