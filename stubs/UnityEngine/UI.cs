// Stand-in for the Unity engine's UI components (UnityEngine.UI): text, image and slider.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	// The value always stays inside minValue..maxValue.
	public class Slider : Behaviour
	{
		float min_value;
		float max_value = 1f;
		float current;

		public float minValue { get { return min_value; } set { min_value = value; this.value = current; } }
		public float maxValue { get { return max_value; } set { max_value = value; this.value = current; } }
		public float value { get { return current; } set { current = Mathf.Max(min_value, Mathf.Min(max_value, value)); } }
	}
}
