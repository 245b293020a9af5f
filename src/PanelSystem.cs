/*
 * Resizes and places a Unity UI panel whenever the screen size changes, eases an initial tilt back
 * to flat, and fills named child objects from tab-separated command strings. Button handlers hand
 * the pressed id or a flag back by writing static fields of lannolia.ScriptController. Layout runs
 * only when the screen size differs from save_width and save_height. setScale and setBotSize zero
 * save_width so the next Update lays the panel out again. Each fill method finds children by exact
 * name, so the prefab must contain them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PanelSystem : MonoBehaviour {
	public const int SCREEN_WIDTH = 1280;
	public const int SCREEN_HEIGHT = 720;
	/// <summary>
	/// yoko_perX and yoko_perY are used when the screen is at least as wide as it is tall, and
	/// tate_perX and tate_perY otherwise. Update reads them as percentages of free screen space.
	/// </summary>
	public float yoko_perX;
	public float yoko_perY;
	public float tate_perX;
	public float tate_perY;
	/// <summary>
	/// Start applies these Euler angles, and Update brings them linearly to zero over rot_time
	/// seconds.
	/// </summary>
	public float rot_x;
	public float rot_y;
	public float rot_time;
	/// <summary>
	/// When true, Update sets sizeDelta to the reference size, swapped in portrait, instead of
	/// positioning the panel.
	/// </summary>
	public bool	fullscreen;

	/// <summary>
	/// These hold the last screen size laid out. Any mismatch with the current screen triggers a
	/// new layout, and setting save_width to 0 forces one for any nonzero width.
	/// </summary>
	int save_width;
	int save_height;

	/// <summary>
	/// This is the base scale. Update multiplies it into localScale but never writes back, so
	/// repeated resizes do not compound.
	/// </summary>
	float save_sca_x;
	float save_sca_y;

	/// <summary>
	/// This is the rotation time left. A value of 0 makes Update reload it from rot_time on the
	/// next rotating frame.
	/// </summary>
	float rot_time_save;

	int save_botsize;


	// Use this for initialization
	void Start () {
		// Only children and grandchildren get the font, because the loops go two levels deep.
		Font font = Resources.Load("font/font1", typeof(Font)) as Font;

		foreach (Transform cs in transform) {
			Text txt = cs.GetComponent<Text>();
			if (txt != null) {
				txt.font = font;
			}
			foreach (Transform cs2 in cs) {
				txt = cs2.GetComponent<Text>();
				if (txt != null) {
					txt.font = font;
				}
			}
		}
		// The scale must be captured here, before the first Update overwrites localScale with the
		// screen factor.
		RectTransform cs3 = GetComponent<RectTransform>();
		save_sca_x = cs3.localScale.x;
		save_sca_y = cs3.localScale.y;
		cs3.rotation = Quaternion.Euler(rot_x, rot_y, 0);
	}
	
	// Update is called once per frame
	void Update () {
		RectTransform cs3 = GetComponent<RectTransform>();

		// For a 1920x1080 screen, ztsc = 1920 / 1280 = 1.5. For a 720x1280 portrait screen, ztsc =
		// 720 / 720 = 1. PanelCG instead divides the shorter side by 2048.
		if (save_width != Screen.width || save_height != Screen.height) {
			    float ztsc;
			    float mtx;
			    float mty;

				if (Screen.width < Screen.height) {
					ztsc = (float)Screen.width / PanelSystem.SCREEN_HEIGHT;
					if (this.name == "PanelMsgW") {
						ztsc = (float)Screen.width / PanelSystem.SCREEN_WIDTH;
					} else if (this.name == "PanelCG") {
						ztsc = (float)Screen.width / 2048;
					}
					mtx = tate_perX;
					mty = tate_perY;
				} else {
					ztsc = (float)Screen.width / PanelSystem.SCREEN_WIDTH;
					if (this.name == "PanelCG") {
						ztsc = (float)Screen.height / 2048;
					}
					mtx = yoko_perX;
					mty = yoko_perY;
				}

				// Bot size 1 or 2 enlarges the panel by a further 30% or 40%. Any other value
				// keeps the plain screen factor. The base is the scale read in Start or set by
				// setScale.
				if (save_botsize == 1) {
					cs3.localScale = new Vector3(save_sca_x * ztsc * 1.3f, save_sca_y * ztsc * 1.3f, 1);
				} else if (save_botsize == 2) {
					cs3.localScale = new Vector3(save_sca_x * ztsc * 1.4f, save_sca_y * ztsc * 1.4f, 1);
				} else {
					cs3.localScale = new Vector3(save_sca_x * ztsc , save_sca_y * ztsc , 1);
				}
				if (fullscreen) {
					if (Screen.width < Screen.height) {
						cs3.sizeDelta = new Vector2(PanelSystem.SCREEN_HEIGHT, PanelSystem.SCREEN_WIDTH);
					} else {
						cs3.sizeDelta = new Vector2(PanelSystem.SCREEN_WIDTH, PanelSystem.SCREEN_HEIGHT);
					}
				} else {
					// mtx and mty are percentages of the free space left beside the scaled panel.
					// For example, on a 1280-wide screen, a 400-wide panel at ztsc 1 with mtx = 50
					// sits at x = (1280 - 400) / 100 * 50 = 440. Y is negated so that positive
					// values move the panel down.
					cs3.anchoredPosition = new Vector2(((Screen.width - cs3.sizeDelta.x * ztsc) / 100) * mtx,
					                                   -(((Screen.height - cs3.sizeDelta.y * ztsc) / 100) * mty));
				}
				save_width = Screen.width;
				save_height = Screen.height;
		}
		// For rot_x 90 and rot_time 2, after 1 second rot_time_save is 1 and the angle is 90 / 100
		// * 1 / 2 * 100 = 45. Once it reaches 0, the rotation becomes identity and this block
		// stops running.
		if (cs3.rotation.y != 0 || cs3.rotation.x != 0) {
			if (rot_time_save == 0) {
				rot_time_save = rot_time;
			}
			rot_time_save -= Time.deltaTime;
			if (rot_time_save < 0) {
				rot_time_save = 0;
			}
			cs3.rotation = Quaternion.Euler(rot_x / 100 * rot_time_save / rot_time * 100 , rot_y / 100 * rot_time_save / rot_time * 100 , 0);
		}
	}

	/// <summary>
	/// size is a percent, so 150 gives scale 1.5. It becomes the new base for Update's screen
	/// factor on the next frame.
	/// </summary>
	public void setScale(float size) {
		RectTransform cs3 = GetComponent<RectTransform>();
		cs3.localScale = new Vector3(size/100 , size/100 , 1);
		save_sca_x = size/100;
		save_sca_y = size/100;
		save_width = 0;
	}

	/// <summary>
	/// Only the stored value changes here. The scale is applied in Update once save_width is
	/// zeroed.
	/// </summary>
	public void setBotSize(int botsize) {
		save_botsize = botsize;
		save_width = 0;
	}

	/// <summary>
	/// This hides all 7 slots btn_sys_0 to btn_sys_6 and resets ScriptController.sys_btn to -1.
	/// </summary>
	public void initSysMenu() {
		for (int num = 0; num < 7; num++) {
			GameObject ss = transform.Find("btn_sys_" + num).gameObject;
			ss.SetActive(false);
		}
		lannolia.ScriptController.sys_btn = -1;
	}	
    
	/// <summary>
	/// The input is "id\ttext" and needs at least one tab. A non-numeric id parses to 0. Ids
	/// outside 0..6 are ignored. The text is shown as given, not passed through ScriptLocalize.
	/// </summary>
	public void addSysBtn(string var) {
		int id;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out id);
		mess = ss[1];
		if (id < 0 || 6 < id) {
			return;
		}
		GameObject ss2 = transform.Find("btn_sys_" + id).gameObject;
		GameObject txt = ss2.transform.Find("Text").gameObject;
		Text txt2 = txt.GetComponent<Text>();
		txt2.text = mess;
		ss2.SetActive(true);
	}


	/// <summary>
	/// This stores the pressed slot id for ScriptController to read.
	/// </summary>
	public void pushSysBtnMenus(int id) {
	    lannolia.ScriptController.sys_btn = id;
	}

	/// <summary>
	/// This hides btn_menu_0 to btn_menu_6 without touching menu_btn.
	/// </summary>
	public void initMenu() {
		for (int num = 0; num < 7; num++) {
			GameObject ss = transform.Find("btn_menu_" + num).gameObject;
			ss.SetActive(false);
		}
	}
    
	/// <summary>
	/// The input is "id\tword key". The key goes through ScriptLocalize.getWord before it is shown.
	/// </summary>
	public void addMenuBtn(string var) {
		int id;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out id);
		mess = ss[1];
		if (id < 0 || 6 < id) {
			return;
		}
		GameObject ss2 = transform.Find("btn_menu_" + id).gameObject;
		GameObject txt = ss2.transform.Find("Text").gameObject;
		Text txt2 = txt.GetComponent<Text>();
		txt2.text = lannolia.ScriptLocalize.getWord(mess);
		ss2.SetActive(true);
	}


	public void pushMenuBtn(int id) {
	    lannolia.ScriptController.menu_btn = id;
	}


	/// <summary>
	/// This hides the 8 icons named icon0_0 to icon3_1.
	/// </summary>
	public void initIcon() {
		for (int num2 = 0; num2 < 2; num2++) {
			for (int num = 0; num < 4; num++) {
				GameObject ss = transform.Find("icon" + num + "_" + num2).gameObject;
				ss.SetActive(false);
			}
		}
	}
    

	/// <summary>
	/// The input is "id\tsprite resource path\tword key", with ids 0..7. The sprite is loaded by
	/// Resources path.
	/// </summary>
	public void addIcon(string var) {
		int position_id;
		string filename;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out position_id);
		filename = ss[1];
		mess = ss[2];
		
		if (position_id < 0 || 7 < position_id) {
			return;
		}
		// The id is split into 4 columns per row, as in setIcon. For example, id 5 becomes "icon1_1".
		int icon = position_id / 4;
		int pos =  position_id % 4;
		GameObject ss2 = transform.Find("icon" + pos + "_" + icon).gameObject;
		Sprite sp = Resources.Load(filename, typeof(Sprite)) as Sprite;
		Image sp2 = ss2.GetComponent<Image>();
		sp2.sprite = sp;
		GameObject txt = ss2.transform.Find("Text").gameObject;
		Text txt2 = txt.GetComponent<Text>();
		txt2.text = lannolia.ScriptLocalize.getWord(mess);
		ss2.SetActive(true);
	}


	/// <summary>
	/// The input is "id\thp\thpmax". The hp bar's width is set to the percentage, so hp 20 of 100
	/// gives width 20 and a red bar. Below 1 percent the bar turns black and the icon is dimmed to
	/// half grey.
	/// </summary>
	public void setIcon(string var) {
		int position_id;
		int hp;
		int hpmax;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out position_id);
		int.TryParse(ss[1], out hp);
		int.TryParse(ss[2], out hpmax);
		
		if (position_id < 0 || 7 < position_id) {
			return;
		}

		int icon = position_id / 4;
		int pos =  position_id % 4;

		float val = ((float)hp / hpmax) * 100;
		
		GameObject ss2 = transform.Find("icon" + pos + "_" + icon).gameObject;

		GameObject hpnum = ss2.transform.Find("hp").gameObject;

		RectTransform cs32 = hpnum.GetComponent<RectTransform>();
		cs32.sizeDelta = new Vector2(val , cs32.sizeDelta.y);

		Image cs3 = hpnum.GetComponent<Image>();
		Image cs4 = ss2.GetComponent<Image>();


		if (val < 1) {
			cs3.color = new Color(0 , 0 , 0 , 0.7F);
			cs4.color = new Color(0.5F , 0.5F , 0.5F , 0.5F);
		} else if (val < 30) {
			cs3.color = new Color(1 , 0 , 0 , 0.7F);
			cs4.color = new Color(1 , 1 , 1 , 1);
		} else {
			cs3.color = new Color(1 , 1 , 0 , 0.7F);
			cs4.color = new Color(1 , 1 , 1 , 1);
		}
	}

	/// <summary>
	/// This mirrors initIcon for the second icon set, whose names start with "iconm".
	/// </summary>
	public void initIconM() {
		for (int num2 = 0; num2 < 2; num2++) {
			for (int num = 0; num < 4; num++) {
				GameObject ss = transform.Find("iconm" + num + "_" + num2).gameObject;
				ss.SetActive(false);
			}
		}
	}
    

	/// <summary>
	/// This uses the same "id\tsprite\tword key" format and 4-per-row layout as addIcon, applied to
	/// the iconm objects.
	/// </summary>
	public void addIconM(string var) {
		int position_id;
		string filename;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out position_id);
		filename = ss[1];
		mess = ss[2];
		
		if (position_id < 0 || 7 < position_id) {
			return;
		}
		int icon = position_id / 4;
		int pos =  position_id % 4;
		GameObject ss2 = transform.Find("iconm" + pos + "_" + icon).gameObject;
		Sprite sp = Resources.Load(filename, typeof(Sprite)) as Sprite;
		Image sp2 = ss2.GetComponent<Image>();
		sp2.sprite = sp;
		GameObject txt = ss2.transform.Find("Text").gameObject;
		Text txt2 = txt.GetComponent<Text>();
		txt2.text = lannolia.ScriptLocalize.getWord(mess);
		ss2.SetActive(true);
	}


	/// <summary>
	/// This uses the same hp bar width and colour thresholds as setIcon, applied to the iconm
	/// objects.
	/// </summary>
	public void setIconM(string var) {
		int position_id;
		int hp;
		int hpmax;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out position_id);
		int.TryParse(ss[1], out hp);
		int.TryParse(ss[2], out hpmax);
		
		if (position_id < 0 || 7 < position_id) {
			return;
		}

		int icon = position_id / 4;
		int pos =  position_id % 4;

		float val = ((float)hp / hpmax) * 100;
		
		GameObject ss2 = transform.Find("iconm" + pos + "_" + icon).gameObject;

		GameObject hpnum = ss2.transform.Find("hp").gameObject;

		RectTransform cs32 = hpnum.GetComponent<RectTransform>();
		cs32.sizeDelta = new Vector2(val , cs32.sizeDelta.y);

		Image cs3 = hpnum.GetComponent<Image>();
		Image cs4 = ss2.GetComponent<Image>();


		if (val < 1) {
			cs3.color = new Color(0 , 0 , 0 , 0.7F);
			cs4.color = new Color(0.5F , 0.5F , 0.5F , 0.5F);
		} else if (val < 30) {
			cs3.color = new Color(1 , 0 , 0 , 0.7F);
			cs4.color = new Color(1 , 1 , 1 , 1);
		} else {
			cs3.color = new Color(1 , 1 , 0 , 0.7F);
			cs4.color = new Color(1 , 1 , 1 , 1);
		}
	}

	/// <summary>
	/// The input is a "pos_icon" name fragment split on underscore, not on tab. The result is
	/// stored in ScriptController.icon_btn.
	/// </summary>
	public void viewCharaMenu(string var) {
		int position_id;
		int pos;
		int icon;
		string[] ss = var.Split("_"[0]);
		int.TryParse(ss[0], out pos);
		int.TryParse(ss[1], out icon);
		// The name part "pos_icon" is encoded with 4 per row, as addIcon and setIcon split it. For
		// example, "2_1" gives 6.
		position_id = (icon * 4) + pos;
		
		lannolia.ScriptController.icon_btn = position_id;
	}


	/// <summary>
	/// This hides the 6 slots btn_sta_0 to btn_sta_5 and sets ScriptController.sys_btn to -1.
	/// </summary>
	public void initCharaBtn() {
		for (int num = 0; num < 6; num++) {
			GameObject ss = transform.Find("btn_sta_" + num).gameObject;
			ss.SetActive(false);
		}
		lannolia.ScriptController.sys_btn = -1;
	}	
    
	/// <summary>
	/// Ids are limited to 0..5, one fewer than the other button groups.
	/// </summary>
	public void addCharaBtn(string var) {
		int id;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out id);
		mess = ss[1];
		if (id < 0 || 5 < id) {
			return;
		}
		GameObject ss2 = transform.Find("btn_sta_" + id).gameObject;
		GameObject txt = ss2.transform.Find("Text").gameObject;
		Text txt2 = txt.GetComponent<Text>();
		txt2.text = lannolia.ScriptLocalize.getWord(mess);
		ss2.SetActive(true);
	}


	public void pushCharaBtn(int id) {
	    lannolia.ScriptController.sta_btn = id;
	}

	/// <summary>
	/// The input is "child name\tword key". The first field is used directly as the child's name in
	/// transform.Find.
	/// </summary>
	public void setCharaText(string var) {
		string name;
		string mess;
		string[] ss = var.Split("\t"[0]);
		name = ss[0];
		mess = ss[1];
		
		GameObject ss2 = transform.Find(name).gameObject;
		Text txt2 = ss2.GetComponent<Text>();
		txt2.text = lannolia.ScriptLocalize.getWord(mess);
	}


	/// <summary>
	/// This clears the 13 lines line_0 to line_12 and sets ScriptController.sys_btn to -1.
	/// </summary>
	public void initLog() {
		for (int num = 0; num < 13; num++) {
			GameObject ss2 = transform.Find("line_" + num).gameObject;
			Text txt2 = ss2.GetComponent<Text>();
			txt2.text = string.Empty;
		}
		lannolia.ScriptController.sys_btn = -1;
	}	
    
	public void setLog(string var) {
		int position_id;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out position_id);
		mess = ss[1];
		if (position_id < 0 || 12 < position_id) {
			return;
		}
		GameObject ss2 = transform.Find("line_" + position_id).gameObject;
		Text txt2 = ss2.GetComponent<Text>();
		txt2.text = mess;
	}


	
	/// <summary>
	/// Each direction button only sets its matching ScriptController flag to true.
	/// </summary>
	public void pushBtnU() {
	    lannolia.ScriptController.menu_up = true;
	}

	public void pushBtnD() {
	    lannolia.ScriptController.menu_down = true;
	}

	public void pushBtnL() {
	    lannolia.ScriptController.menu_left = true;
	}

	public void pushBtnR() {
	    lannolia.ScriptController.menu_right = true;
	}

	public void pushBtnMenu() {
	    lannolia.ScriptController.menu_switch = true;
	}

	/// <summary>
	/// This hides btn_adv_0 to btn_adv_6.
	/// </summary>
	public void initADV() {
		for (int num = 0; num < 7; num++) {
			GameObject ss = transform.Find("btn_adv_" + num).gameObject;
			ss.SetActive(false);
		}
	}
    
	public void addADVBtn(string var) {
		int id;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out id);
		mess = ss[1];
		if (id < 0 || 6 < id) {
			return;
		}
		GameObject ss2 = transform.Find("btn_adv_" + id).gameObject;
		GameObject txt = ss2.transform.Find("Text").gameObject;
		Text txt2 = txt.GetComponent<Text>();
		txt2.text = lannolia.ScriptLocalize.getWord(mess);
		ss2.SetActive(true);
	}


	public void pushAdvBtn(int id) {
	    lannolia.ScriptController.adv_btn = id;
	}


	/// <summary>
	/// This hides the 4 message windows msgw_0b to msgw_3b, which also hides their msgw_N children.
	/// </summary>
	public void clsMSG() {
		for (int num = 0; num < 4; num++) {
			GameObject ss = transform.Find("msgw_" + num + "b").gameObject;
			ss.SetActive(false);
		}
	}
    

	/// <summary>
	/// The same text goes to both msgw_Nb and its child msgw_N, each of which carries its own Text.
	/// </summary>
	public void setMSG(string var) {
		int position_id;
		string mess;
		string[] ss = var.Split("\t"[0]);
		int.TryParse(ss[0], out position_id);
		mess = ss[1];
		
		if (position_id < 0 || 3 < position_id) {
			return;
		}

		GameObject ss2 = transform.Find("msgw_" + position_id + "b").gameObject;
		ss2.SetActive(true);

		Text msg = ss2.GetComponent<Text>();
		msg.text = mess;

		GameObject ss3 = ss2.transform.Find("msgw_" + position_id).gameObject;
		msg = ss3.GetComponent<Text>();
		msg.text = mess;

	}


	/// <summary>
	/// The input is "illust\tpanel\tr\tg\tb\ta", and trailing fields may be left off. The colour
	/// applies only when all four channels are present, otherwise it stays white. All 100 cells
	/// cg0_0 to cg9_9 are activated and given the panel sprite, which is null when no panel is
	/// given.
	/// </summary>
	public void initCG(string var) {
		string illust_file = null;
		string panel;
		float red = 1;
		float green = 1;
		float blue = 1;
		float alpha = 1;
		Color col = Color.white;
		Sprite panel_file = null;
		string[] ss = var.Split("\t"[0]);
		if (0 < ss.Length) {
			illust_file = ss[0];
		}
		if (1 < ss.Length) {
			panel = ss[1];
			panel_file = Resources.Load(panel, typeof(Sprite)) as Sprite;
		}
		if (5 < ss.Length) {
			float.TryParse(ss[2], out red);
			float.TryParse(ss[3], out green);
			float.TryParse(ss[4], out blue);
			float.TryParse(ss[5], out alpha);
			col = new Color(red , green , blue , alpha);
		}
		setCGIllust(illust_file);
		for (int num2 = 0; num2 < 10; num2++) {
			for (int num = 0; num < 10; num++) {
				GameObject ss2 = transform.Find("cg" + num + "_" + num2).gameObject;
				ss2.SetActive(true);

				Image cs4 = ss2.GetComponent<Image>();
				cs4.sprite = panel_file;
				cs4.color = col;
			}
		}
    }

	/// <summary>
	/// This sets the sprite of this panel's own Image. A null path leaves it unchanged.
	/// </summary>
	public void setCGIllust(string illust_file) {
        if (illust_file == null)	return;
		Sprite sp = Resources.Load(illust_file, typeof(Sprite)) as Sprite;
		GameObject ss2 = transform.gameObject;
		Image sp2 = ss2.GetComponent<Image>();
		sp2.sprite = sp;
	}

	/// <summary>
	/// The input is "pos\ticon\tpanel" with optional r, g, b and a fields. Fewer than 3 fields are
	/// ignored, and an empty panel field keeps the current sprite.
	/// </summary>
	public void setCGpanel(string var) {
		int pos;
		int icon;
		string panel;
		float red = 1;
		float green = 1;
		float blue = 1;
		float alpha = 1;
		Color col = Color.white;
		Sprite panel_file = null;
		string[] ss = var.Split("\t"[0]);
		if (ss.Length < 3) return;
		int.TryParse(ss[0], out pos);
		int.TryParse(ss[1], out icon);
		panel = ss[2];
		if (6 < ss.Length) {
			float.TryParse(ss[3], out red);
			float.TryParse(ss[4], out green);
			float.TryParse(ss[5], out blue);
			float.TryParse(ss[6], out alpha);
			col = new Color(red , green , blue , alpha);
		}
        
		GameObject ss2 = transform.Find("cg" + pos + "_" + icon).gameObject;
		Image cs4 = ss2.GetComponent<Image>();

		if (0 < panel.Length) {
			panel_file = Resources.Load(panel, typeof(Sprite)) as Sprite;
			cs4.sprite = panel_file;
		}
		// With 5 or 6 fields the cell turns white, because col is only built when all four
		// channels are present.
		if (4 < ss.Length) {
			cs4.color = col;
		}
    }
	public void hideCGpanel(int panelid) {
		setActiveCGpanel(panelid , false);
	}
	public void viewCGpanel(int panelid) {
		setActiveCGpanel(panelid , true);
	}
	/// <summary>
	/// panelid holds two digits, the tens being the second index. For example, 37 selects "cg7_3",
	/// matching initCG's naming.
	/// </summary>
	public void setActiveCGpanel(int panelid , bool flag) {
		int pos = panelid % 10;
		int icon = panelid / 10;
		GameObject ss2 = transform.Find("cg" + pos + "_" + icon).gameObject;
		ss2.SetActive(flag);
    }

	/// <summary>
	/// This stores the pressed id in ScriptController.gp_btn.
	/// </summary>
	public void pushGpBtnMenus(int id) {
	    lannolia.ScriptController.gp_btn = id;
	}

	/// <summary>
	/// The text is shown as given, in the child named "Text".
	/// </summary>
	public void initGPGet(string var) {
		GameObject ss2 = transform.Find("Text").gameObject;
		Text txt2 = ss2.GetComponent<Text>();
		txt2.text = var;
	}
}
