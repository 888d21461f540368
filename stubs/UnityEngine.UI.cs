// Stand-in for Unity's UI package (UnityEngine.UI): the components that src/ binds, holding their values
// only; nothing is drawn. Also the ad SDKs' namespaces that src/ imports and uses nothing from.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	/// <summary>Clamped to 0..1: the loading bars reach exactly 1 only through this clamp.</summary>
	public class Slider : Component
	{
		float current;

		public float value
		{
			get { return current; }
			set { current = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Scrollbar : Component
	{
		public float value;
	}

	public class Button : Component
	{
	}
}

namespace UnityEngine.Advertisements
{
}

namespace GoogleMobileAds.Api
{
}
