// Stand-in for ScriptHookVDotNet v3's GTA.RelationshipGroup: a named group (joaat of its name) and the
// relationships set between groups.
using System;
using System.Collections.Generic;

namespace GTA
{
	public enum Relationship
	{
		Hate = 5,
		Dislike = 4,
		Neutral = 3,
		Like = 2,
		Respect = 1,
		Companion = 0,
		Pedestrians = 255,
	}

	public struct RelationshipGroup : IEquatable<RelationshipGroup>
	{
		static readonly Dictionary<long, Relationship> relations = new Dictionary<long, Relationship>();

		public RelationshipGroup(int hash)
		{
			Hash = hash;
		}

		public RelationshipGroup(string name) : this((int)Joaat.Hash(name))
		{
		}

		public int Hash { get; }

		static long Key(int a, int b) => ((long)a << 32) | (uint)b;

		public Relationship GetRelationshipBetweenGroups(RelationshipGroup targetGroup) => relations.TryGetValue(Key(Hash, targetGroup.Hash), out Relationship r) ? r : Relationship.Neutral;

		public void SetRelationshipBetweenGroups(RelationshipGroup targetGroup, Relationship relationship, bool bidirectionally = false)
		{
			relations[Key(Hash, targetGroup.Hash)] = relationship;
			if (bidirectionally)
				relations[Key(targetGroup.Hash, Hash)] = relationship;
		}

		public void ClearRelationshipBetweenGroups(RelationshipGroup targetGroup, Relationship relationship, bool bidirectionally = false)
		{
			relations.Remove(Key(Hash, targetGroup.Hash));
			if (bidirectionally)
				relations.Remove(Key(targetGroup.Hash, Hash));
		}

		public static implicit operator RelationshipGroup(int hash) => new RelationshipGroup(hash);
		public static implicit operator RelationshipGroup(string name) => new RelationshipGroup(name);

		public bool Equals(RelationshipGroup other) => Hash == other.Hash;
		public override bool Equals(object obj) => obj is RelationshipGroup g && Equals(g);
		public override int GetHashCode() => Hash;
		public static bool operator ==(RelationshipGroup a, RelationshipGroup b) => a.Hash == b.Hash;
		public static bool operator !=(RelationshipGroup a, RelationshipGroup b) => a.Hash != b.Hash;

		internal static void Reset() => relations.Clear();
	}
}
