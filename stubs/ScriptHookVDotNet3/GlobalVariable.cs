// Stand-in for ScriptHookVDotNet v3's GTA.GlobalVariable: the game's script globals, kept by index.
using System.Collections.Generic;

namespace GTA
{
	public struct GlobalVariable
	{
		static readonly Dictionary<int, object> values = new Dictionary<int, object>();

		readonly int index;

		GlobalVariable(int index)
		{
			this.index = index;
		}

		public static GlobalVariable Get(int index) => new GlobalVariable(index);

		public T Read<T>() => values.TryGetValue(index, out object v) && v is T t ? t : default(T);

		public void Write<T>(T value)
		{
			values[index] = value;
		}

		internal static void Reset() => values.Clear();
	}
}
