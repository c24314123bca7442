// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite, tk2dSlicedSprite). There is no art:
// one shared sprite collection gives every name an id the first time it is asked for, so a sprite
// is a blank placeholder that remembers which sprite it shows. The host reads SpriteName and color.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	// The one collection every sprite draws from; id 0 is the blank sprite a new sprite starts with.
	private static readonly List<string> spriteNames = new List<string> { string.Empty };
	private static readonly Dictionary<string, int> spriteIds = new Dictionary<string, int> { { string.Empty, 0 } };

	public int spriteId = 0;
	public Color color = Color.white;
	public Vector3 scale = new Vector3(1f, 1f, 1f);

	/// <summary>
	/// The name of the sprite shown (not a 2D Toolkit member; for the host).
	/// </summary>
	public string SpriteName
	{
		get
		{
			lock (spriteNames)
			{
				return spriteId >= 0 && spriteId < spriteNames.Count ? spriteNames[spriteId] : string.Empty;
			}
		}
	}

	public int GetSpriteIdByName(string name)
	{
		if (name == null)
		{
			name = string.Empty;
		}

		lock (spriteNames)
		{
			int id;
			if (!spriteIds.TryGetValue(name, out id))
			{
				id = spriteNames.Count;
				spriteNames.Add(name);
				spriteIds.Add(name, id);
			}
			return id;
		}
	}

	public void SetSprite(string spriteName)
	{
		spriteId = GetSpriteIdByName(spriteName);
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50f, 50f);
	public float borderTop = 0.2f;
	public float borderBottom = 0.2f;

	/// <summary>
	/// Rebuilds the mesh from dimensions and borders; a placeholder has no mesh to rebuild.
	/// </summary>
	public void Build()
	{
	}
}
