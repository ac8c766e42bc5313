// Stand-in for ScriptHookVDotNet v3's asset types: GTA.Graphics.TextureAsset (a texture dictionary and name),
// GTA.CrClipAsset (an animation dictionary and clip) and GTA.AnimationBlendDelta.
namespace GTA.Graphics
{
	public struct TextureAsset
	{
		public TextureAsset(string textureDictionary, string textureName)
		{
			TextureDictionary = textureDictionary;
			TextureName = textureName;
		}

		public string TextureDictionary { get; }
		public string TextureName { get; }
		public override string ToString() => TextureDictionary + "/" + TextureName;
	}
}

namespace GTA
{
	public struct CrClipAsset
	{
		public CrClipAsset(string clipDictName, string clipName)
		{
			ClipDictionary = clipDictName;
			ClipName = clipName;
		}

		public string ClipDictionary { get; }
		public string ClipName { get; }
		public override string ToString() => ClipDictionary + "/" + ClipName;
	}

	// How fast an animation blends in; nothing here plays animations, so it carries no value.
	public struct AnimationBlendDelta
	{
		public static AnimationBlendDelta WalkBlendIn => new AnimationBlendDelta();
	}
}
