using UnityEngine;


/// <summary>
/// This class contains informations to help new users of the plugin.
/// </summary>
public class Readme : ScriptableObject
{
	public Texture2D icon;
	public string title;
	public Section[] sections;
	public bool loadedLayout;


	/// <summary>
	/// A single section of the readme.
	/// </summary>
	[System.Serializable]
	public class Section
	{
		/// <summary>
		/// Serializable on Section lets Unity store these four strings in the Readme asset.
		/// </summary>
		public string heading, text, linkText, url;
	}
}
