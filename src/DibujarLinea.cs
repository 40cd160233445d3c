using UnityEngine;

/// <summary>
/// Line helper for immediate-mode GUI, drawn by scaling and rotating a 1x1 texture.
/// </summary>
public class DibujarLinea
{
	public static Texture2D lineTex;
	
    //Draws a line in the GUI content color
    public static void DrawLine(Rect rect)
    {
        DrawLine (rect, GUI.contentColor, 1.0f);
    }
	
    //Draws a colored line
    public static void DrawLine(Rect rect, Color color)
    {
        DrawLine (rect, color, 1.0f);
    }
	
    //Draws a line in the GUI content color with custom width
    public static void DrawLine(Rect rect, float width)
    {
        DrawLine (rect, GUI.contentColor, width);
    }
	
    //Draws a custom colored and width line
    public static void DrawLine(Rect rect, Color color, float width)
    {
        // The rect runs from its top-left corner to (x+width, y+height), so it is a diagonal
        // segment, not a box.
        DrawLine (new Vector2 (rect.x, rect.y), new Vector2 (rect.x + rect.width, rect.y + rect.height), color, width);
    }
	
    //Draws a line in the GUI content color from pointA to pointB
    public static void DrawLine(Vector2 pointA, Vector2 pointB)
    {
        DrawLine (pointA, pointB, GUI.contentColor, 1.0f);
    }
	
    //Draws a colored line from pointA to pointB
    public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color)
    {
        DrawLine (pointA, pointB, color, 1.0f);
    }
	
    //Draws a line in the GUI content color with custom width from pointA to pointB
    public static void DrawLine(Vector2 pointA, Vector2 pointB, float width)
    {
        DrawLine (pointA, pointB, GUI.contentColor, width);
    }
	
    //Draws a color and custom width line from pointA to pointB
    public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width)
    {
        Matrix4x4 matrix = GUI.matrix;
		
        // The 1x1 texture is made once and shared by every call.
        if (!lineTex)
        {
            lineTex = new Texture2D (1, 1);
        }
        Color savedColor = GUI.color;
		
        GUI.color = color;
		
        // Angle is unsigned, 0 to 180; GUI y grows downward, so it is negated when B lies above A.
        float degrees = Vector3.Angle(pointB - pointA, Vector2.right);
        if (pointA.y > pointB.y)
        {
            degrees = -degrees;
        }
		
        // Scales the quad to length by width, e.g. 100 by 2 for a 100-pixel line of width 2, then
        // rotates it about pointA.
        GUIUtility.ScaleAroundPivot(new Vector2((pointB - pointA).magnitude, width), new Vector2(pointA.x, pointA.y + 0.5f));
        GUIUtility.RotateAroundPivot(degrees, pointA);
		
        GUI.DrawTexture(new Rect(pointA.x, pointA.y, 1, 1), lineTex);
				
        // Restores matrix and colour so later GUI calls are unaffected.
        GUI.matrix = matrix;
		

        GUI.color = savedColor;
    }
}
