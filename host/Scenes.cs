// The scene registry: the layer names the scripts use and one builder per scene the game loads.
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

	private static void BuildCamera()
	{
		GameObject cam = new GameObject("tk2dCamera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
	}
}
