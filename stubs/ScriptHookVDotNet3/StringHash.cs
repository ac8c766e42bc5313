// Stand-in for ScriptHookVDotNet v3's GTA.StringHash: the game's joaat hash of a string.
namespace GTA
{
	public static class StringHash
	{
		public static uint AtStringHash(string input, uint initHash = 0) => Joaat.Hash(input);
	}
}
