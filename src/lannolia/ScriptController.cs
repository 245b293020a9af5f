/*
 * Polls touch, mouse, keyboard and joystick once per frame in Update and publishes the results as
 * static flags, stick values and a cursor position that other code reads without holding an
 * instance. Clicks and touches also raycast through the camera stored by setCamera to record the
 * hit object. Private wait flags latch held buttons so that reading and jump fire once per press
 * and the system-menu switch stays up until a caller consumes it; waitFreeReading and
 * waitFreeSysMenu consume a press until its release.
 */
using UnityEngine;

namespace lannolia
{
	public class ScriptController : MonoBehaviour
	{
		public static bool	reading = false;    // 決定ボタンが押された or クリックされた
		public static bool	menu_up = false;    // 上ボタンが押された or 上矢印キーが押されている
		public static bool	menu_down = false;  // 下ボタンが押された or 下矢印キーが押されている
		public static bool	menu_left = false;    // 左ボタンが押された or 左矢印キーが押されている
		public static bool	menu_right = false;  // 右ボタンが押された or 右矢印キーが押されている
		public static bool	menu_enter = false; // 決定ボタンが押された瞬間 or 決定キーが押された瞬間
		public static bool	menu_switch = false;// サブメニューに切り替えるキー（メニューキー、ジョイスティックボタンなど）

		public static int 	cursor_x = 0;
		public static int 	cursor_y = 0;
		public static float 	stick_ud = 0.0f;	// スティックの上下入力量 -1.0～+1.0
		public static float 	stick_lr = 0.0f;	// スティックの左右入力量 -1.0～+1.0
		public static int	sys_btn = -1;
		public static int	icon_btn = -1;
		public static int	sta_btn = -1;
		public static int	menu_btn = -1;
		public static int	adv_btn = -1;
		public static int	gp_btn = -1;

		public static Camera camera_ray = null;     // レイキャスト用カメラ
		public static GameObject click_obj = null;  // 最後にクリックしたオブジェクト（レイキャストヒット対象）

		void Update()
		{
			// タッチ判定
			if( Input.touchCount > 0 )
			{
				// Only the first touch's Began phase counts, and any touch skips the mouse branch
				// below; cursor values are screen pixels truncated to int.
				if( Input.GetTouch(0).phase == TouchPhase.Began )
				{
					cursor_x = (int)Input.GetTouch(0).position.x;
					cursor_y = (int)Input.GetTouch(0).position.y;

					// Without a camera, click_obj keeps its previous value; with one, a miss
					// clears it so an old hit is not reported.
					if( camera_ray != null )
					{
						RaycastHit hit = new RaycastHit();
						var ray = camera_ray.ScreenPointToRay( Input.GetTouch(0).position );
						if( Physics.Raycast(ray, out hit ) )
						{
							click_obj = hit.transform.gameObject;
						}
						else
						{
							click_obj = null;
						}
					}
				}
			}
			// マウス判定
			else if( Input.GetMouseButtonDown(0) )
			{
				cursor_x = (int)Input.mousePosition.x;
				cursor_y = (int)Input.mousePosition.y;
				if( camera_ray != null )
				{
					RaycastHit hit = new RaycastHit();
					var ray = camera_ray.ScreenPointToRay(Input.mousePosition);
					if( Physics.Raycast(ray, out hit ) )
					{
						click_obj = hit.transform.gameObject;
					}
					else
					{
						click_obj = null;
					}
				}
			}

			// カーソルキー判定
			stick_ud = Input.GetAxisRaw ("Vertical");
			stick_lr = Input.GetAxisRaw ("Horizontal");
			// Up wins over down when both are held, and the other direction's flag is cleared.
			if( Input.GetKey (KeyCode.Keypad8) || Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.JoystickButton8) )
			{
				menu_up = true;
				menu_down = false;
			}
			else if( Input.GetKey (KeyCode.Keypad2) || Input.GetKey (KeyCode.S) || Input.GetKey (KeyCode.X) || Input.GetKey (KeyCode.DownArrow) || Input.GetKey (KeyCode.JoystickButton10) )
			{
				menu_down = true;
				menu_up = false;
			}
			else
			{
				menu_up = false;
				menu_down = false;
			}
			// Same rule as vertical: left wins over right.
			if( Input.GetKey (KeyCode.Keypad4) || Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.JoystickButton11) )
			{
				menu_left = true;
				menu_right = false;
			}
			else if( Input.GetKey (KeyCode.Keypad6) || Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.JoystickButton9) )
			{
				menu_right = true;
				menu_left = false;
			}
			else
			{
				menu_left = false;
				menu_right = false;
			}
			// 読み進めキー判定（決定と同じ動作時は読み進めになる）
			if( ( Input.GetButton("Fire1") || Input.GetKey("enter") || Input.GetButton("click") ) )
			{
				// ボタンを押しっぱなしでも読み進めるが、離して再び押さないと決定も行われない
				if( !wait_free_reading )
				{
					// On the first held frame reading is true for that frame only; the latch makes
					// later held frames report false until every read button is released.
					reading = true;
					wait_free_reading = true;
				}
				else
				{
					reading = false;
				}
			}
			// 決定判定
			else if( ( Input.GetButtonUp("Fire1") || Input.GetButton("Fire2") || Input.GetKeyUp ("enter")) )
			{
				// Reached on the release frame of Fire1 or enter, or on every frame Fire2 is held;
				// menu_enter stays true until a frame with none of these, which also clears the
				// reading latch.
				menu_enter = true;
			}
			else
			{
				reading = false;
				menu_enter = false;
				wait_free_reading = false;
			}
			// システムメニュー判定
			if( Input.GetKey (KeyCode.Menu) || Input.GetKey (KeyCode.JoystickButton7) )
			{
				// menu_switch stays true on each held frame until waitFreeSysMenu latches it;
				// releasing the key clears the latch.
				if( !wait_free_sysmenu )
				{
					menu_switch = true;
				}
			}
			else
			{
				menu_switch = false;
				wait_free_sysmenu = false;
			}

			// ジャンプ判定
			if( Input.GetButtonDown("Jump") || Input.GetKeyDown (KeyCode.Mouse2))
			{
				if( !wait_free_jump)
				{
					// enableJump goes true on the press frame and stays true until the release
					// frame.
					enableJump = true;
					wait_free_jump = true;
				}
			}
			else if( Input.GetButtonUp("Jump") || Input.GetKeyUp (KeyCode.Mouse2))
			{
				enableJump = false;
				wait_free_jump = false;

			}

			//==========================================
			// マウス操作
			if( Input.GetAxis("Mouse ScrollWheel") < 0 ) // back
			{
				// Runs after the reading checks, so a backward scroll forces reading true this
				// frame; the first frame without it clears reading once.
				enableMouseScrollWheel = true;
				reading = true;
			}
			else
			{
				if( enableMouseScrollWheel )
				{
					enableMouseScrollWheel = false;
					reading = false;
				}
			}
			//==========================================
		}

		/// <summary>
		/// Consumes the current read press: reading drops and stays false until the read buttons
		/// are released.
		/// </summary>
		public static void waitFreeReading()
		{
			wait_free_reading = true;
			reading = false;
		}
		public static void waitFreeSysMenu()
		{
			wait_free_sysmenu = true;
			menu_switch = false;
		}

		private static bool wait_free_reading = false;
		private static bool wait_free_sysmenu = false;
		private static bool wait_free_jump = false;
		public static bool enableMouseScrollWheel = false;
		public static bool enableJump = false;

		public static void resetSelect()
		{
			click_obj = null;
		}

		public static float getPixCurX( int screen_w )
		{
			// Rescales the cursor to a screen of width screen_w, e.g. cursor_x 480 on a 960-pixel
			// screen with screen_w 1280 gives 0.5 * 1280 = 640.
			float tmp = (float)cursor_x / Screen.width;
			tmp *= screen_w;
			return( tmp );
		}
		public static float getPixCurY( int screen_h )
		{
			float tmp = (float)cursor_y / Screen.height;
			tmp *= screen_h;
			return( tmp );			
		}
		public static Camera getCamera()
		{
			return camera_ray;
		}
		public static void setCamera( ref Camera cam )
		{
			// A null camera leaves the stored one unchanged.
			if( cam == null ) return;

			camera_ray = cam;
			camera_ray.rect = cam.rect;
		}
		public static void setCamera()
		{
			setCamera(ref camera_ray);
		}
	}
};
