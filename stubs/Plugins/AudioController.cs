// Stand-in for the AudioController plug-in: playing a sound prints its id.
using UnityEngine;

public static class AudioController
{
	public static void Play(string audioID)
	{
		Engine.Print("sound: " + audioID);
	}
}
