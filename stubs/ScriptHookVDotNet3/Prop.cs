// Stand-in for ScriptHookVDotNet v3's GTA.Prop: an object placed in the in-memory world.
using GTA.Math;

namespace GTA
{
	public sealed class Prop : Entity
	{
		internal Prop(Model model, Vector3 position, float heading)
			: base(model, position, heading)
		{
		}
	}
}
