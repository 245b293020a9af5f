/*
 * ScriptController's input handling is tested through Host. Commands press keys, set axes, click
 * or touch, then frames run Update, and the test reads ScriptController's public static fields.
 * Input and ScriptController state are static and shared across tests, so the constructor runs one
 * frame first so that Start has happened. A last test checks that ScriptAudioListener keeps a
 * single listener enabled.
 */
using lannolia;
using UnityEngine;
using Xunit;

// Input fed and frames run by the host; each test releases what it presses.
public class ScriptControllerTests {
	Host h = new Host();

	public ScriptControllerTests() {
		h.exec("screen\t1280\t720");
		h.frame(0);
	}

	[Fact]
	public void pointerPicksTheObjectUnderTheCursor() {
		// The box centred at 100,100 with size 50 spans 75 to 125 on x and y. The touch at 120,120
		// and the click at 110,90 are inside it, and 500,90 is outside on x. The camera sits at z
		// 0, so the flat box is hit with near = far = 0.
		h.exec("object\tBox\t100\t100\t50\t50");
		h.exec("touch\t120\t120");
		h.frame(0);
		Assert.Equal("Box", ScriptController.click_obj.name);
		h.exec("click\t500\t90");
		h.frame(0);
		Assert.Null(ScriptController.click_obj);
		h.exec("click\t110\t90");
		h.frame(0);
		Assert.Equal("Box", ScriptController.click_obj.name);
		Assert.Equal(55, ScriptController.getPixCurX(640));
		Assert.Equal(45, ScriptController.getPixCurY(360));
		ScriptController.resetSelect();
		Assert.Null(ScriptController.click_obj);
		Camera none = null;
		// After setCamera gets a null, the test still expects getCamera to return "Main Camera".
		ScriptController.setCamera(ref none);
		Assert.Equal("Main Camera", ScriptController.getCamera().name);
	}

	[Fact]
	public void directionKeysAndStickUpWinningOverDown() {
		h.exec("press\tUpArrow");
		h.exec("press\tS");
		h.exec("press\tKeypad6");
		h.exec("axis\tVertical\t1");
		h.frame(0);
		Assert.True(ScriptController.menu_up);
		Assert.False(ScriptController.menu_down);
		Assert.True(ScriptController.menu_right);
		Assert.Equal(1, ScriptController.stick_ud);
		h.exec("release\tUpArrow");
		h.exec("release\tS");
		h.exec("release\tKeypad6");
		h.exec("axis\tVertical\t0");
		h.frame(0);
		Assert.False(ScriptController.menu_up || ScriptController.menu_right);
	}

	[Fact]
	public void advanceReadsOncePerPressAndConfirmsOnRelease() {
		h.exec("press\tFire1");
		h.frame(0);
		// reading is expected only on the first frame of a press, and menu_enter is expected on
		// the frame after release.
		Assert.True(ScriptController.reading);
		h.frame(0);
		Assert.False(ScriptController.reading);
		h.exec("release\tFire1");
		h.frame(0);
		Assert.True(ScriptController.menu_enter);
		h.frame(0);
		ScriptController.waitFreeReading();
		h.exec("press\tenter");
		h.frame(0);
		Assert.False(ScriptController.reading);
		h.exec("release\tenter");
		h.exec("axis\tMouse ScrollWheel\t-1");
		h.frame(0);
		// A negative scroll of -1 is also expected to set reading for one frame.
		Assert.True(ScriptController.reading);
		h.exec("axis\tMouse ScrollWheel\t0");
		h.frame(0);
		Assert.False(ScriptController.reading);
	}

	[Fact]
	public void menuKeySwitchesOnceUntilReleased() {
		h.exec("press\tMenu");
		h.frame(0);
		Assert.True(ScriptController.menu_switch);
		// After waitFreeSysMenu, a held Menu key is not expected to switch again until it is
		// released and pressed anew.
		ScriptController.waitFreeSysMenu();
		h.frame(0);
		Assert.False(ScriptController.menu_switch);
		h.exec("release\tMenu");
		h.frame(0);
		h.exec("press\tMenu");
		h.frame(0);
		Assert.True(ScriptController.menu_switch);
		h.exec("release\tMenu");
	}

	[Fact]
	public void jumpHoldsUntilReleased() {
		h.exec("press\tJump");
		h.frame(0);
		Assert.True(ScriptController.enableJump);
		h.exec("release\tJump");
		h.frame(0);
		Assert.False(ScriptController.enableJump);
	}
}

public class ScriptAudioListenerTests {
	Host h = new Host();

	static bool listening(string name) {
		return GameObject.Find(name).GetComponent<AudioListener>().enabled;
	}

	[Fact]
	public void oneListenerAtATime() {
		h.exec("object\tEarA\t-1000\t-1000\t1\t1");
		h.exec("object\tEarB\t-1000\t-1000\t1\t1");
		// Selecting EarB is expected to disable EarA's listener. setSwitch false then disables
		// EarB's.
		h.exec("ScriptAudioListener\tsetObj\tEarA");
		h.exec("ScriptAudioListener\tsetObj\tEarB");
		Assert.False(listening("EarA"));
		Assert.True(listening("EarB"));
		Assert.Equal("EarB", ScriptAudioListener.getObj().name);
		h.exec("ScriptAudioListener\tsetSwitch\tfalse");
		Assert.False(listening("EarB"));
	}
}
