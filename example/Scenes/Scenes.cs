// The host's scene builders, one for each scene name the scripts load.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		public static void Register()
		{
			Engine.SceneBuilder = name =>
			{
				switch (name)
				{
					case "Title": return Title;
					case "StageSelect": return StageSelect;
					case "Result": return Result;
					case "GameFirst": return GameFirst;
					case "GameLatter": return GameLatter;
				}
				int number;
				if (name.StartsWith("st") && int.TryParse(name.Substring(2), out number)) return Template;
				return null;
			};
		}
	}
}
