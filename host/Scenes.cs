// The scene registry: the layer names the scripts use and one builder per scene the game loads,
// plus the small object makers both builders share.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		EngineHost.SetLayerName(8, "GUIButton");
		EngineHost.SetLayerName(9, "GroundTiles");
		EngineHost.RegisterScene("MainMenuScene", MenuScene.Build);
		EngineHost.RegisterScene("MainGameScene", GameScene.Build);
	}

	public static GameObject Node(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Sprite(string name, GameObject parent, float x, float y, string sprite)
	{
		GameObject go = Node(name, parent, x, y, -1);
		go.AddComponent<tk2dSprite>().SetSprite(sprite);
		return go;
	}

	public static GameObject Sliced(string name, GameObject parent, float x, float y, string sprite)
	{
		GameObject go = Node(name, parent, x, y, -1);
		go.AddComponent<tk2dSlicedSprite>().SetSprite(sprite);
		return go;
	}

	public static GameObject Text(string name, GameObject parent, float x, float y, string text)
	{
		GameObject go = Node(name, parent, x, y, -1);
		go.AddComponent<tk2dTextMesh>().text = text;
		return go;
	}

	// A touch target for the scripts' raycasts: the GUIButton layer and a collider.
	public static GameObject Touchable(GameObject go, float radius)
	{
		go.layer = LayerMask.NameToLayer("GUIButton");
		go.AddComponent<SphereCollider>().radius = radius;
		return go;
	}
}
