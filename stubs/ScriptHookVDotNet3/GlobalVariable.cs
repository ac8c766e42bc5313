// Stand-in for ScriptHookVDotNet v3's GTA.GlobalVariable: the game's script globals. The code only writes them and
// nothing here reads them back, so a write keeps nothing.
namespace GTA
{
	public struct GlobalVariable
	{
		public static GlobalVariable Get(int index) => new GlobalVariable();

		public void Write<T>(T value)
		{
		}
	}
}
