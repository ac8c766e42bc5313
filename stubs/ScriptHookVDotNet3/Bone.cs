// Stand-in for ScriptHookVDotNet v3's GTA.Bone: the ped bone ids the code names (the game's bone tags).
namespace GTA
{
	public enum Bone
	{
		SkelHead = 31086,
		SKEL_Head = 31086,
		SkelLeftHand = 18905,
		SkelRightHand = 57005,
		SKEL_R_Hand = 57005,
		PH_L_Hand = 60309,
		PHRightHand = 28422,
		PH_R_Hand = 28422,
	}
}
