// Stand-in for the studio's log sender (namespace ActTransmission): the pairs are posted as one
// form to BaseURL + "log.php", and the routine ends when the request is done.
using System.Collections;
using System.Text;
using UnityEngine;

namespace ActTransmission
{
	public class PostData
	{
		internal string key;
		internal string value;

		public PostData(string key, string value)
		{
			this.key = key;
			this.value = value;
		}
	}

	public static class DataTransmission
	{
		/// <summary>The first argument's meaning is the plug-in's own; this stand-in posts either way.</summary>
		public static IEnumerator LogToServer(bool option, PostData[] data)
		{
			var form = new WWWForm();
			foreach (var d in data) form.AddField(d.key, d.value, Encoding.UTF8);
			using (var www = new WWW(ServerExamination.BaseURL + "log.php", form))
			{
				yield return www;
			}
		}
	}
}
