// Stand-ins for Unity's rendering, GUI and sound, plain: nothing is drawn or heard. Textures and
// clips are blank named placeholders; GUIText and GUITexture know their screen rectangle (from
// their viewport position and scale) for hit tests; GUI calls record what they would draw, and a
// slider follows a pointer pressed inside it; an AudioSource remembers what it would play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture2D mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		/// <summary>Nothing is heard; Show prints which sources are muted.</summary>
		public void Play()
		{
		}
	}

	public class GUIElement : Behaviour
	{
		/// <summary>The element's rectangle in screen pixels, origin at the bottom left.</summary>
		public virtual Rect GetScreenRect()
		{
			Transform t = transform;
			float w = t.localScale.x * Screen.width, h = t.localScale.y * Screen.height;
			return new Rect(t.position.x * Screen.width - w / 2, t.position.y * Screen.height - h / 2, w, h);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();

		/// <summary>Sized from the text: 0.6 of the font size a character, 1.2 a line.</summary>
		public override Rect GetScreenRect()
		{
			float size = fontSize > 0 ? fontSize : 16;
			string[] lines = text.Split('\n');
			int longest = 1;
			foreach (string line in lines)
				longest = Math.Max(longest, line.Length);
			float w = longest * size * 0.6f, h = lines.Length * size * 1.2f;
			Transform t = transform;
			return new Rect(t.position.x * Screen.width - w / 2, t.position.y * Screen.height - h / 2, w, h);
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset overflow = new RectOffset();
		public float fixedWidth, fixedHeight;
	}

	public static class GUI
	{
		static readonly List<Rect> sGroups = new List<Rect>();

		static Rect Offset(Rect r)
		{
			foreach (Rect g in sGroups)
			{
				r.x += g.x;
				r.y += g.y;
			}
			return r;
		}

		public static void BeginGroup(Rect position)
		{
			sGroups.Add(position);
		}

		public static void EndGroup()
		{
			sGroups.RemoveAt(sGroups.Count - 1);
		}

		/// <summary>Records the part of the texture that its groups leave visible.</summary>
		public static void DrawTexture(Rect position, Texture2D image)
		{
			Rect r = Offset(position);
			float left = r.x, top = r.y, right = r.x + r.width, bottom = r.y + r.height, gx = 0, gy = 0;
			foreach (Rect g in sGroups)
			{
				gx += g.x;
				gy += g.y;
				left = Math.Max(left, gx);
				top = Math.Max(top, gy);
				right = Math.Min(right, gx + g.width);
				bottom = Math.Min(bottom, gy + g.height);
			}
			StandIn.Engine.Drawn.Add(string.Format("{0} {1:F0}x{2:F0}", image == null ? "texture" : image.name,
				Math.Max(0, right - left), Math.Max(0, bottom - top)));
		}

		/// <summary>While the pointer is pressed inside the rectangle, the value follows it.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Rect r = Offset(position);
			Vector3 pointer = Input.mousePosition;
			Vector2 gui = new Vector2(pointer.x, Screen.height - pointer.y);
			if (Input.sDown && gui.x >= r.x && gui.x <= r.x + r.width && gui.y >= r.y && gui.y <= r.y + r.height)
				value = leftValue + Mathf.Clamp01((gui.x - r.x) / r.width) * (rightValue - leftValue);
			StandIn.Engine.Drawn.Add(string.Format("slider {0:F1} of {1:F0}..{2:F0}", value, leftValue, rightValue));
			return value;
		}
	}
}
