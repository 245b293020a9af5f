/*
 * Each test drives one panel through Host the way a command stream would. The constructor gives
 * every test a new Host, a 1280×720 screen and a 480×320 panel named "P". A test then sets
 * PanelSystem fields with "set", sends messages prefixed with "P" and runs frames. It reads back
 * child texts, colours, activeness and transform values. The object list and ScriptController's
 * fields are static and outlive each test. The right "P" is still addressed because
 * GameObject.Find returns the newest object of a name.
 */
using System;
using lannolia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state (objects, screen, input) and ScriptController's are static, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A panel built by the host, messages sent as the host sends them.
public class PanelSystemTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test also adds another "Main Camera"
	/// object to the static object list.
	/// </summary>
	Host h = new Host();
	GameObject p;

	public PanelSystemTests() {
		h.exec("screen\t1280\t720");
		p = h.panel("P", 480, 320);
	}

	/// <summary>
	/// The panel name goes first, so exec takes its default branch and the line becomes a message
	/// to this panel.
	/// </summary>
	void send(string line) {
		h.exec("P\t" + line);
	}

	/// <summary>
	/// Walks a slash-separated path one direct child at a time. A wrong name makes Transform.Find
	/// return null, and the next step then throws NullReferenceException.
	/// </summary>
	GameObject find(string path) {
		Transform tr = p.transform;
		foreach (string name in path.Split('/')) {
			tr = tr.Find(name);
		}
		return tr.gameObject;
	}

	string text(string path) {
		return find(path).GetComponent<Text>().text;
	}

	Color color(string path) {
		return find(path).GetComponent<Image>().color;
	}

	static RectTransform rect(GameObject obj) {
		return (RectTransform)obj.transform;
	}

	[Fact]
	public void startSetsTheFontOnChildrenAndGrandchildren() {
		h.frame(0);
		Assert.Equal("font1", find("line_0").GetComponent<Text>().font.name);
		Assert.Equal("font1", find("btn_menu_0/Text").GetComponent<Text>().font.name);
	}

	[Fact]
	public void landscapeScalesToTheWidthAndPlacesByYokoOffsets() {
		// The yoko offsets are set as public fields before any frame runs. The test then expects a
		// scale of 2 and a position of (800, -400) at 2560×1440.
		h.exec("set\tP\tyoko_perX\t50");
		h.exec("set\tP\tyoko_perY\t50");
		h.exec("screen\t2560\t1440");
		h.frame(0);
		Assert.Equal(2, p.transform.localScale.x);
		Assert.Equal(new Vector2(800, -400), rect(p).anchoredPosition);
	}

	[Fact]
	public void portraitUsesTateOffsetsAndNamedPanelsTheirOwnFactor() {
		h.exec("set\tP\ttate_perX\t50");
		GameObject msg = h.panel("PanelMsgW", 480, 320);
		GameObject cg = h.panel("PanelCG", 480, 320);
		h.exec("screen\t1440\t2560");
		h.frame(0);
		Assert.Equal(2, p.transform.localScale.x);
		// The last argument is a precision of three decimal places, which allows for float
		// rounding.
		Assert.Equal(240, rect(p).anchoredPosition.x, 3);
		// The panels named PanelMsgW and PanelCG are expected to get their own factors, 1440/1280
		// and 1440/2048. PanelCG keeps its factor after the screen turns landscape.
		Assert.Equal(1440 / 1280f, msg.transform.localScale.x);
		Assert.Equal(1440 / 2048f, cg.transform.localScale.x);
		h.exec("screen\t2560\t1440");
		h.frame(0);
		Assert.Equal(1440 / 2048f, cg.transform.localScale.x);
	}

	[Fact]
	public void fullscreenTakesTheDesignSizeAndKeepsItsPosition() {
		h.exec("set\tP\tfullscreen\ttrue");
		h.exec("set\tP\tyoko_perX\t50");
		// The position is written directly on the RectTransform. Fullscreen is expected to leave
		// it alone while sizeDelta follows the screen, first 1280×720 and then 720×1280.
		rect(p).anchoredPosition = new Vector2(5, 6);
		h.frame(0);
		Assert.Equal(new Vector2(1280, 720), rect(p).sizeDelta);
		Assert.Equal(new Vector2(5, 6), rect(p).anchoredPosition);
		h.exec("screen\t720\t1280");
		h.frame(0);
		Assert.Equal(new Vector2(720, 1280), rect(p).sizeDelta);
	}

	[Fact]
	public void botSizeAndSetScaleResizeOnTheNextFrame() {
		// A frame runs before any message and another after each one, because the new size is
		// expected only on the next frame. 1.95 is 1.3 × 150 / 100.
		h.frame(0);
		send("setBotSize\t1");
		h.frame(0);
		Assert.Equal(1.3f, p.transform.localScale.x, 3);
		send("setScale\t150");
		h.frame(0);
		Assert.Equal(1.95f, p.transform.localScale.x, 3);
		send("setBotSize\t2");
		h.frame(0);
		Assert.Equal(2.1f, p.transform.localScale.x, 3);
	}

	[Fact]
	public void tiltEasesOutOverRotTime() {
		h.exec("set\tP\trot_x\t30");
		h.exec("set\tP\trot_time\t2");
		h.frame(0.5f);
		// With y and z at 0, Quaternion.Euler gives x = sin(angle·π/360). This value therefore
		// means a tilt of 22.5 degrees after 0.5 of the 2 seconds.
		Assert.Equal(Math.Sin(22.5 * Math.PI / 360), p.transform.rotation.x, 5);
		h.frame(2);
		// After 2.5 seconds in total, past rot_time, the tilt is expected to be exactly 0.
		Assert.Equal(0, p.transform.rotation.x);
	}

	[Fact]
	public void systemMenuShowsUnlocalizedCaptionsAndReportsThePush() {
		// The test expects initSysMenu to reset sys_btn to -1. It expects system captions to be
		// shown raw, unlike menu captions.
		send("pushSysBtnMenus\t3");
		Assert.Equal(3, ScriptController.sys_btn);
		send("initSysMenu");
		Assert.False(find("btn_sys_3").activeSelf);
		Assert.Equal(-1, ScriptController.sys_btn);
		send("addSysBtn\t3\tMENU_ITEM");
		Assert.True(find("btn_sys_3").activeSelf);
		Assert.Equal("MENU_ITEM", text("btn_sys_3/Text"));
	}

	[Fact]
	public void menuShowsItsButtonsAndReportsThePush() {
		send("initMenu");
		Assert.False(find("btn_menu_6").activeSelf);
		send("addMenuBtn\t6\tEquip");
		Assert.True(find("btn_menu_6").activeSelf);
		send("pushMenuBtn\t6");
		Assert.Equal(6, ScriptController.menu_btn);
	}

	[Fact]
	public void captionsGoThroughTheWordTable() {
		send("addMenuBtn\t0\tMENU_ITEM");
		send("addMenuBtn\t1\tEquip");
		// "MENU_ITEM" is expected to become "Items" through the word table in
		// Resources/localize/words. getWord returns a key that has no entry unchanged, as "Equip"
		// comes back.
		Assert.Equal("Items", text("btn_menu_0/Text"));
		Assert.Equal("Equip", text("btn_menu_1/Text"));
	}

	[Fact]
	public void partyIconsShowTheNameAndTheHpBar() {
		send("initIcon");
		Assert.False(find("icon1_1").activeSelf);
		send("addIcon\t5\tchara/a\tHero");
		// Icon id 5 lands on icon1_1, because Host.panel names icon number n as "icon" + n%4 + "_"
		// + n/4.
		Assert.True(find("icon1_1").activeSelf);
		Assert.Equal("Hero", text("icon1_1/Text"));
		send("setIcon\t5\t50\t100");
		// 50 of 100 hp is expected to give a bar 50 wide.
		Assert.Equal(50, rect(find("icon1_1/hp")).sizeDelta.x);
	}

	[Fact]
	public void hpBarColourBands() {
		// The colour bands change between 29 and 30 hp: a black bar with a grey, half-clear icon
		// at 0, red at 29 and yellow at 30.
		send("setIcon\t0\t0\t100");
		Assert.Equal(new Color(0, 0, 0, 0.7f), color("icon0_0/hp"));
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), color("icon0_0"));
		send("setIcon\t0\t29\t100");
		Assert.Equal(new Color(1, 0, 0, 0.7f), color("icon0_0/hp"));
		Assert.Equal(Color.white, color("icon0_0"));
		send("setIcon\t0\t30\t100");
		Assert.Equal(new Color(1, 1, 0, 0.7f), color("icon0_0/hp"));
	}

	[Fact]
	public void monsterIconsShowTheNameAndTheHpBar() {
		send("initIconM");
		Assert.False(find("iconm1_1").activeSelf);
		send("addIconM\t5\tenemy/a\tSlime");
		Assert.True(find("iconm1_1").activeSelf);
		Assert.Equal("Slime", text("iconm1_1/Text"));
		send("setIconM\t5\t50\t100");
		Assert.Equal(50, rect(find("iconm1_1/hp")).sizeDelta.x);
	}

	[Fact]
	public void iconClickGivesTheIdOfThatIcon() {
		send("viewCharaMenu\t3_1");
		// "3_1" is expected to give id 7, which is 3 + 1×4, the inverse of the icon naming.
		Assert.Equal(7, ScriptController.icon_btn);
	}

	[Fact]
	public void outOfRangeIdsAreIgnored() {
		// Each id is one past the last child (7 sys, menu and adv buttons, 6 sta buttons, 13
		// lines, 4 windows, 8 icons) or is negative. SendMessage invokes without wrapping
		// exceptions, so any exception here fails the test.
		foreach (string line in new[] { "addSysBtn\t7\tx", "addMenuBtn\t-1\tx", "addADVBtn\t7\tx", "addCharaBtn\t6\tx", "setLog\t13\tx",
		                                "setMSG\t4\tx", "addIcon\t8\ta\tx", "setIcon\t8\t10\t100", "addIconM\t8\ta\tx", "setIconM\t8\t10\t100" }) {
			send(line);
		}
	}

	[Fact]
	public void statusButtonsAndTexts() {
		send("initCharaBtn");
		Assert.False(find("btn_sta_5").activeSelf);
		send("addCharaBtn\t5\tMENU_ITEM");
		Assert.True(find("btn_sta_5").activeSelf);
		Assert.Equal("Items", text("btn_sta_5/Text"));
		send("pushCharaBtn\t5");
		Assert.Equal(5, ScriptController.sta_btn);
		send("setCharaText\tline_3\tMENU_ITEM");
		Assert.Equal("Items", text("line_3"));
	}

	[Fact]
	public void logLinesAreShownAsGivenAndCleared() {
		send("setLog\t12\tMENU_ITEM");
		Assert.Equal("MENU_ITEM", text("line_12"));
		send("initLog");
		// initLog is expected to leave the line text as an empty string, not null.
		Assert.Equal("", text("line_12"));
	}

	[Fact]
	public void onScreenButtonsSetTheControllerFlags() {
		// A frame runs first so the panel has had Start before the buttons are pushed.
		h.frame(0);
		foreach (string btn in new[] { "U", "D", "L", "R", "Menu" }) {
			send("pushBtn" + btn);
		}
		Assert.True(ScriptController.menu_up && ScriptController.menu_down && ScriptController.menu_left && ScriptController.menu_right);
		Assert.True(ScriptController.menu_switch);
	}

	[Fact]
	public void advChoicesShowAndReportThePush() {
		send("initADV");
		Assert.False(find("btn_adv_6").activeSelf);
		send("addADVBtn\t6\tYes");
		Assert.True(find("btn_adv_6").activeSelf);
		Assert.Equal("Yes", text("btn_adv_6/Text"));
		send("pushAdvBtn\t6");
		Assert.Equal(6, ScriptController.adv_btn);
	}

	[Fact]
	public void messageWindowShowsTheTextInBothLayers() {
		send("clsMSG");
		Assert.False(find("msgw_3b").activeSelf);
		// setMSG is expected to show window 3 again and write the text into both the outer window
		// and its inner child.
		send("setMSG\t3\tHello");
		Assert.True(find("msgw_3b").activeSelf);
		Assert.Equal("Hello", text("msgw_3b"));
		Assert.Equal("Hello", text("msgw_3b/msgw_3"));
	}

	[Fact]
	public void cgBoardShowsColoursAndHidesTiles() {
		// Tile 23 is cg3_2, since Host.panel names tile n as "cg" + n%10 + "_" + n/10. initCG's
		// colour is checked on cg9_9, the last tile, and it shows hidden tiles again.
		send("hideCGpanel\t23");
		Assert.False(find("cg3_2").activeSelf);
		send("initCG\tcg/ill\tcg/tile\t1\t0\t0\t1");
		Assert.True(find("cg3_2").activeSelf);
		Assert.Equal(new Color(1, 0, 0, 1), color("cg9_9"));
		send("hideCGpanel\t23");
		send("viewCGpanel\t23");
		Assert.True(find("cg3_2").activeSelf);
		send("setCGpanel\t3\t2\tcg/tile\t0\t1\t0\t1");
		Assert.Equal(new Color(0, 1, 0, 1), color("cg3_2"));
		p.GetComponent<Image>().sprite = new Sprite();
		// The sprite is set to a fresh one so the test can tell that setCGIllust cleared it. The
		// path is expected to have no asset, so Resources.Load returns null.
		send("setCGIllust\tcg/none");
		Assert.Null(p.GetComponent<Image>().sprite);
	}

	[Fact]
	public void cgColourNeedsAllFourFieldsAndAnEmptySpriteFieldKeepsTheTile() {
		// With only three colour fields the tile colour is expected to stay white. An empty sprite
		// field keeps the current sprite, while a path with no asset clears it.
		send("initCG\tcg/ill\tcg/tile\t1\t0\t0");
		Assert.Equal(Color.white, color("cg0_0"));
		Image tile = find("cg0_0").GetComponent<Image>();
		tile.sprite = new Sprite();
		send("setCGpanel\t0\t0\t");
		Assert.NotNull(tile.sprite);
		send("setCGpanel\t0\t0\tcg/none");
		Assert.Null(tile.sprite);
	}

	[Fact]
	public void gpButtonAndText() {
		send("pushGpBtnMenus\t2");
		Assert.Equal(2, ScriptController.gp_btn);
		send("initGPGet\t120 GP");
		Assert.Equal("120 GP", text("Text"));
	}
}
