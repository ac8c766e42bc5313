// Stand-in for ScriptHookVDotNet v3's GTA.RelationshipGroup: a ped's group, which the code only copies from one
// ped to another.
namespace GTA
{
	public struct RelationshipGroup
	{
	}
}
