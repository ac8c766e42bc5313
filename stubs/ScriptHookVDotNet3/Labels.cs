// Stand-in for the game's text labels (GXT): the texts the host registered, and those this stand-in made for the
// vehicle mod labels it hands out. An unknown label reads "NULL", as in the game.
namespace GTA
{
	internal static class Labels
	{
		internal static string Get(string label) => Native.NativeState.LabelText(label);
	}

	// Stand-in for ScriptHookVDotNet v3's GTA.StringHash: the game's joaat hash of a string.
	public static class StringHash
	{
		public static uint AtStringHash(string input, uint initHash = 0) => Joaat.Hash(input);
	}
}
