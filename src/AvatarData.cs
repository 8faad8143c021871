using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the avatars: the ball's child name as id, the name that the carousel's labels are keyed
/// by, and the effect that the round applies.
/// </summary>
public class AvatarData : MonoBehaviour
{
	[System.Serializable]
	public class AvatarEntry
	{
		public string _id;
		public string _name;
		public CharacterEffect.Effect _effect;
	}

	[SerializeField]
	private List<AvatarEntry> _avatars = new List<AvatarEntry>();

	public string GetAvatarName(string id)
	{
		AvatarEntry entry = Find(id);
		return entry == null ? null : entry._name;
	}

	/// <summary>
	/// None for an id with no entry.
	/// </summary>
	public CharacterEffect.Effect GetAvatarEffect(string id)
	{
		AvatarEntry entry = Find(id);
		return entry == null ? CharacterEffect.Effect.None : entry._effect;
	}

	private AvatarEntry Find(string id)
	{
		for (int i = 0; i < _avatars.Count; i++)
		{
			if (_avatars[i]._id == id)
			{
				return _avatars[i];
			}
		}
		return null;
	}
}
