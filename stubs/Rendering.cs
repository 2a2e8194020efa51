// Stand-in for Unity's camera, renderers, sprites, text and screen. Nothing is drawn: bounds are
// computed so the game can measure and the host can dump the screen as text.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1080;

		public static int height = 1920;
	}

	public class Camera : Behaviour
	{
		private static Camera mainCamera;

		public bool orthographic = true;

		public float orthographicSize = 5f;

		/// <summary>The scene's camera; the first call makes it, at (0, 0, -10).</summary>
		public static Camera main
		{
			get
			{
				if (mainCamera == null)
				{
					GameObject obj = new GameObject("Main Camera");
					obj.transform.position = new Vector3(0f, 0f, -10f);
					mainCamera = obj.AddComponent<Camera>();
				}
				return mainCamera;
			}
		}

		private float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>Screen pixels (bottom-left origin) to world, by the orthographic size.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public class Sprite : Object
	{
		public Rect rect;

		public float pixelsPerUnit = 100f;
	}

	public class Material : Object
	{
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string property, Color color)
		{
			colors[property] = color;
		}
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public int sortingOrder;

		private Material mat;

		/// <summary>Like Unity, reading a renderer's material makes one when it has none.</summary>
		public Material material
		{
			get
			{
				if (mat == null)
					mat = new Material();
				return mat;
			}
			set { mat = value; }
		}

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class MeshRenderer : Renderer
	{
		/// <summary>A TextMesh's bounds: upper-left anchored, measured by character count and size.</summary>
		public override Bounds bounds
		{
			get
			{
				TextMesh t = gameObject.GetComponent<TextMesh>();
				if (t == null)
					return base.bounds;
				string[] lines = (t.text ?? string.Empty).Split('\n');
				int longest = 0;
				foreach (string l in lines)
					longest = System.Math.Max(longest, l.Length);
				float size = (t.fontSize == 0 ? 13 : t.fontSize) * t.characterSize * 0.1f;
				Vector3 s = transform.lossyScale;
				float w = longest * size * 0.5f * s.x;
				float h = lines.Length * size * s.y;
				return new Bounds(transform.position + new Vector3(w / 2f, -h / 2f, 0f), new Vector3(w, h, 0f));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		public Color color = Color.white;

		/// <summary>Centred on the object: the sprite's pixels at 100 a unit, times the scale.</summary>
		public override Bounds bounds
		{
			get
			{
				if (sprite == null)
					return base.bounds;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(sprite.rect.width / sprite.pixelsPerUnit * s.x, sprite.rect.height / sprite.pixelsPerUnit * s.y, 0f));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;

		public float characterSize = 1f;

		public int fontSize;

		public Color color = Color.white;

		public Font font;

		public FontStyle fontStyle;
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle
	{
		public Font font;

		public int fontSize;

		/// <summary>Half the font size a character wide, the font size high (13 when unset).</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize == 0 ? 13 : fontSize;
			return new Vector2((content.text ?? string.Empty).Length * size * 0.5f, size);
		}
	}
}
