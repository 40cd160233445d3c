// Stand-in for UnityEngine.GUI and GUIUtility, the immediate-mode GUI: colours and the GUI matrix are held and composed as the
// engine does; Box and DrawTexture draw nothing.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { AroundPivot(Matrix4x4.Scale(scale), pivot); }
		public static void RotateAroundPivot(float angle, Vector2 pivot) { AroundPivot(Matrix4x4.RotateZ(angle), pivot); }
		static void AroundPivot(Matrix4x4 m, Vector2 pivot) { GUI.matrix = Matrix4x4.Translate(pivot) * m * Matrix4x4.Translate(-pivot) * GUI.matrix; }
	}
}
