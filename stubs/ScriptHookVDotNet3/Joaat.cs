// Stand-in for the game's name hashing (joaat, on the lower-cased name), as Model(string), StringHash,
// Game.GenerateHash and the player's cash stat names use it.
namespace GTA
{
	internal static class Joaat
	{
		internal static uint Hash(string input)
		{
			if (string.IsNullOrEmpty(input))
				return 0;
			uint hash = 0;
			foreach (char c in input.ToLowerInvariant())
			{
				hash += (byte)c;
				hash += hash << 10;
				hash ^= hash >> 6;
			}
			hash += hash << 3;
			hash ^= hash >> 11;
			hash += hash << 15;
			return hash;
		}
	}
}
