// Stand-in for ScriptHookVDotNet v3's GTA.Audio: sounds. There is no sound here; playing one does nothing.
namespace GTA
{
	public static class Audio
	{
		public static void PlaySoundAndForget(string soundFile, string soundSet = null)
		{
		}

		public static void PlaySoundAndForget(string soundFile, string soundSet, bool playOverNetwork)
		{
		}
	}
}
