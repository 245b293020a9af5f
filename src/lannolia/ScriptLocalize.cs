using System.Collections.Generic;
using UnityEngine;

namespace lannolia
{
	public class ScriptLocalize
	{
		static Dictionary<string, string> words = null;    // the word table localize/words, one key<TAB>word a line

		/// <summary>
		/// The word for key from the table, or the key itself when the table has none.
		/// </summary>
		public static string getWord( string key )
		{
			if( words == null )
			{
				words = new Dictionary<string, string>();
				TextAsset ta = Resources.Load("localize/words", typeof(TextAsset)) as TextAsset;
				if( ta != null )
				{
					foreach( string line in ta.text.Split("\n"[0]) )
					{
						string[] ss = line.TrimEnd("\r"[0]).Split("\t"[0]);
						if( ss.Length > 1 ) words[ss[0]] = ss[1];
					}
				}
			}
			string word;
			if( words.TryGetValue(key, out word) ) return word;
			return key;
		}
	}
};
