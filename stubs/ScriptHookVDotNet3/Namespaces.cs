// Stand-in for ScriptHookVDotNet v3's smaller namespaces and types that the code names in using directives:
// GTA.NaturalMotion (ragdoll helpers), GTA.Avatar (player appearance), GTA.Pickup, GTA.UI.HudColor and
// GTA.UI.FontStyle, and GTA.UI.FeedTextIcon. Only the names are used; nothing here does anything. A namespace the
// code calls nothing in holds one empty static class, only so that the namespace exists.
namespace GTA.NaturalMotion
{
	internal static class NamespaceMarker
	{
	}
}

namespace GTA.Avatar
{
	internal static class NamespaceMarker
	{
	}
}

namespace GTA
{
	public static class Pickup
	{
	}
}

namespace GTA.UI
{
	public enum HudColor
	{
	}

	public enum FontStyle
	{
	}

	public enum FeedTextIcon
	{
		ChatBox = 1,
	}
}
