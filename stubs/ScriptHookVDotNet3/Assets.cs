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
		public bool IsLoaded => true;
		public bool Request() => true;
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

	public struct AnimationBlendDelta
	{
		public AnimationBlendDelta(float value)
		{
			Value = value;
		}

		public float Value { get; }

		public static AnimationBlendDelta InstantBlendIn => new AnimationBlendDelta(1000f);
		public static AnimationBlendDelta InstantBlendOut => new AnimationBlendDelta(-1000f);
		public static AnimationBlendDelta VerySlowBlendIn => new AnimationBlendDelta(1f);
		public static AnimationBlendDelta SlowBlendIn => new AnimationBlendDelta(2f);
		public static AnimationBlendDelta NormalBlendIn => new AnimationBlendDelta(8f);
		public static AnimationBlendDelta WalkBlendIn => new AnimationBlendDelta(4f);
		public static AnimationBlendDelta FastBlendIn => new AnimationBlendDelta(16f);
	}
}
