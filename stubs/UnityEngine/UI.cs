// Stand-in for Unity's UI components and scene-management namespace: the values the scripts set,
// with nothing drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public Color color = Color.white;
		public Sprite sprite;

		/// <summary>Held to 0..1, as in Unity.</summary>
		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0f, 1f); }
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Only so that the scripts' using compiles: they load scenes through Application.</summary>
	public static class SceneManager
	{
	}
}
