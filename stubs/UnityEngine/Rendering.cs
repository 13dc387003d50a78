// Stand-in for the Unity engine's rendering, camera and GUI parts: they keep the values the game sets and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared = new Material();
		[System.NonSerialized] bool own;

		public bool enabled = true;
		public int sortingOrder;

		public Material sharedMaterial
		{
			get { return shared; }
			set { shared = value; own = false; }
		}

		// The renderer's own copy of its shared material, made on first use, as in Unity.
		public Material material
		{
			get
			{
				if (!own && shared != null)
				{
					shared = new Material(shared);
					own = true;
				}
				return shared;
			}
			set { shared = value; own = true; }
		}

		public Bounds bounds
		{
			get
			{
				// The box is always a unit square times the object's scale, whatever the sprite or
				// mesh, where Unity sizes it from the drawn geometry.
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), 0f));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		public Color GetColor(string propertyName)
		{
			Color color;
			colors.TryGetValue(propertyName, out color);
			return color;
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text;
		public Font font;
		public Color color = Color.white;
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text;
	}

	// An orthographic camera: world and screen points map through its position, orthographicSize and the screen's shape.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
				{
					Camera c = g.tag == "MainCamera" && g.activeInHierarchy ? g.GetComponent<Camera>() : null;
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Only the camera's position counts in these mappings: its rotation and rect are ignored,
		/// where Unity maps points through the full camera transform and its viewport rect.
		/// </summary>
		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / (2f * HalfWidth) + 0.5f, (position.y - c.y) / (2f * orthographicSize) + 0.5f, position.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2f * HalfWidth, c.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}
	}

	public class GUI
	{
		public static string TextArea(Rect position, string text, GUIStyle style) { return text; }
	}

	public class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle();
	}

	public class GUIStyle
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text;
	}
}
