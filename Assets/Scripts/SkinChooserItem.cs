using UnityEngine;

/// <summary>
/// Skin option with its texture and instance.
/// </summary>
public class SkinChooserItem
{
	public string name;
	public Texture2D texture;
	public GameObject instance;
}
