/*
 * Keeps one GameObject as the active listener holder in static state, enabling its AudioListener
 * when set and toggling it on request.
 */
using UnityEngine;

namespace lannolia
{
	internal class ScriptAudioListener : MonoBehaviour
	{
		static GameObject meobj = null;
		public static void setObj( GameObject obj )
		{
			// Disables the previous holder's listener first.
			if( meobj ) meobj.GetComponent<AudioListener>().enabled = false;
			meobj = obj;
			AudioListener al = meobj.GetComponent<AudioListener>();
			al.enabled = true;
		}
		public static GameObject getObj()
		{
			return meobj;
		}
		public static void setSwitch( bool flag )
		{
			if( meobj == null ) return;

			AudioListener al = meobj.GetComponent<AudioListener>();
			if( flag ) al.enabled = true;
			else al.enabled = false;
		}
	}
};
