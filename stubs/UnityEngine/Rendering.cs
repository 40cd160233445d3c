// Stand-in for UnityEngine rendering: Renderer and its kinds (MeshRenderer, LineRenderer, TrailRenderer), the assets
// Material, Shader, Texture, Texture2D and Sprite, Camera (main/mainCamera, an orthographic screen-to-world mapping), GUIText,
// Matrix4x4 and Gizmos. They hold what the scripts set and read; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		internal Color startColor = Color.white, endColor = Color.white;
		internal float startWidth = 1f, endWidth = 1f;

		public void SetVertexCount(int count) { System.Array.Resize(ref positions, Mathf.Max(0, count)); }
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
			positions[index] = position;
		}
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		internal Vector3[] Positions { get { return (Vector3[])positions.Clone(); } }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		/// <summary>
		/// Any name gives a shader here, created and cached on first use; Unity returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s) || !s) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; name = ""; }
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
	}

	public class Sprite : Object { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
		}
		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Every camera is treated as orthographic and unrotated, unlike Unity, where a
			// perspective camera projects differently. For example, with orthographicSize 5 and a
			// screen height of 480, one pixel is 10/480 world units, measured from the screen
			// centre.
			float unit = 2f * orthographicSize / Mathf.Max(1, Screen.height);
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width * 0.5f) * unit, c.y + (p.y - Screen.height * 0.5f) * unit, c.z + p.z);
		}
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public struct Matrix4x4
	{
		System.Numerics.Matrix4x4 m;
		Matrix4x4(System.Numerics.Matrix4x4 m) { this.m = m; }
		public static Matrix4x4 identity { get { return new Matrix4x4(System.Numerics.Matrix4x4.Identity); } }
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) { return new Matrix4x4(b.m * a.m); }
		internal static Matrix4x4 Translate(Vector2 t) { return new Matrix4x4(System.Numerics.Matrix4x4.CreateTranslation(t.x, t.y, 0f)); }
		internal static Matrix4x4 Scale(Vector2 s) { return new Matrix4x4(System.Numerics.Matrix4x4.CreateScale(s.x, s.y, 1f)); }
		internal static Matrix4x4 RotateZ(float degrees) { return new Matrix4x4(System.Numerics.Matrix4x4.CreateRotationZ(degrees * Mathf.Deg2Rad)); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}
}
