// Stand-in for ScriptHookVDotNet v3's smaller namespaces that the code names in using directives:
// GTA.NaturalMotion (ragdoll helpers), GTA.Avatar (player appearance), GTA.Pickup, GTA.UI.HudColor and
// GTA.UI.FontStyle. Only the names are used; nothing here does anything.
namespace GTA.NaturalMotion
{
	public enum EuphoriaMessage
	{
		None,
	}
}

namespace GTA.Avatar
{
	public enum HeadOverlay
	{
		Blemishes = 0,
		FacialHair = 1,
		Eyebrows = 2,
		Ageing = 3,
		Makeup = 4,
		Blush = 5,
		Complexion = 6,
		SunDamage = 7,
		Lipstick = 8,
		MolesAndFreckles = 9,
		ChestHair = 10,
		BodyBlemishes = 11,
		AddBodyBlemishes = 12,
	}
}

namespace GTA
{
	public sealed class Pickup
	{
		Pickup()
		{
		}
	}
}

namespace GTA.UI
{
	public enum HudColor
	{
		Pure_White = 0,
		White = 1,
		Black = 2,
		Grey = 3,
	}

	public enum FontStyle
	{
		Regular = 0,
	}

	public enum FeedTextIcon
	{
		ChatBox = 1,
		Email = 2,
		AddFriendRequest = 3,
		RightJumpingArrow = 7,
		RPIcon = 8,
		DollarIcon = 9,
	}
}
