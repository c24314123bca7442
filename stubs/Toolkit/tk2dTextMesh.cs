// Stand-in for 2D Toolkit's tk2dTextMesh. As in the toolkit, changes to text and colour reach the
// mesh only on Commit (and when the mesh is first built, on Awake); ShownText and ShownColor hold
// what the mesh shows, for the host to print.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
	public Color color2 = Color.white;

	/// <summary>
	/// The text the mesh shows: text as it was at the last Commit (not a 2D Toolkit member).
	/// </summary>
	public string ShownText { get; private set; }

	/// <summary>
	/// The colour the mesh shows: color as it was at the last Commit (not a 2D Toolkit member).
	/// </summary>
	public Color ShownColor { get; private set; }

	void Awake()
	{
		Commit();
	}

	public void Commit()
	{
		ShownText = text;
		ShownColor = color;
	}
}
