/*
 * Draws a translucent graph panel over the camera image after each frame renders. The panel is a
 * shaded band along the bottom fifth of the screen with grid lines, and a red line through the
 * `values` list sits on top of it. `Start` builds the shared line material once. `OnPostRender`
 * then applies that material, switches to 0..1 screen coordinates and draws the background before
 * the graph, so the graph lies on top.
 */
using UnityEngine;
using System.Collections.Generic;

public class GLTest : MonoBehaviour {
	
	/// <summary>
	/// Shared by every instance: `CreateLineMaterial` only builds it while it is unset, so later
	/// instances reuse the first one.
	/// </summary>
	public static Material lineMaterial;
	public List<float> values;
	/// <summary>
	/// Height where the first segment starts; each later segment starts at the previous value
	/// instead.
	/// </summary>
	public float early_Y = 0;
	
	void Start () {
		CreateLineMaterial();
	}
	
	void OnPostRender()
	{
		GL.PushMatrix();
		
		lineMaterial.SetPass(0);
		// `LoadOrtho` maps the screen to 0..1 on both axes, so values and grid positions below are
		// fractions of the screen.
		GL.LoadOrtho();

		DrawBackGround();
		DrawGraph();
		
		GL.PopMatrix();
	}
	
	/// <summary>
	/// Spreads the values evenly over the full width: with 4 values each segment is 0.25 wide, so
	/// segment k runs from x=k*0.25 at the previous height to x=(k+1)*0.25 at the current value; an
	/// empty list draws nothing.
	/// </summary>
	public void DrawGraph()
	{
		float x = 0f;
		float y = early_Y;
		
		int count = values.Count;
		
		if(count > 0)
		{
			float width = 1f / count;
			
			foreach(float value in values)
			{
				// A NaN is skipped without advancing x or y, so the next valid value joins
				// straight from the last drawn point and the line stops short of the right edge.
				if(float.IsNaN(value)) continue;
				
				GL.Begin(GL.LINES);
				
				GL.Color(Color.red);
				GL.Vertex3(x, y, 0);
				GL.Vertex3(x + width, value, 0);
	
				GL.End();
				
				x += width;
				y = value;
			}
		}
	}
	
	private void DrawBackGround()
	{
		// Quad from y=0 to y=0.2, darker at the bottom (alpha 0.2) and lighter at the top (alpha
		// 0.1).
		GL.Begin (GL.QUADS);
		GL.Color(new Color(0, 0, 0, 0.2f));
		GL.Vertex3(0,0,0);
		GL.Vertex3(1,0,0);
		GL.Color(new Color(0, 0, 0, 0.1f));
		GL.Vertex3(1,0.2f,0);
		GL.Vertex3(0,0.2f,0);
		GL.End ();
		
		// Major vertical lines at x=0, 0.25, 0.5 and 0.75, each followed by three fainter lines at
		// 1/16 steps, for example 0.0625, 0.125 and 0.1875.
		for(float x = 0; x < 1f; x += 0.25f)
		{				
			GL.Begin(GL.LINES);
			GL.Color(new Color(1, 1, 1, 0.2f));
			GL.Vertex3(x,0,0);
			GL.Vertex3(x,0.2f,0);
			GL.End();
			
			for(float i = x + 0.0625f; i < x + 0.25f; i += 0.0625f)
			{
				GL.Begin(GL.LINES);
				GL.Color(new Color(1, 1, 1, 0.1f));
				GL.Vertex3(i, 0, 0);
				GL.Vertex3(i, 0.2f, 0);
				GL.End();
			}
		}
		
		
		// Runs for y=0 and y=0.1, giving strong horizontal lines there and faint ones at 0.05 and
		// 0.15.
		for(float y = 0; y < 0.2f; y += 0.1f)
		{
			GL.Begin(GL.LINES);
			GL.Color(new Color(1, 1, 1, 0.2f));
			GL.Vertex3(0,y,0);
			GL.Vertex3(1,y,0);
			GL.End();
			
			GL.Begin(GL.LINES);
			GL.Color(new Color(1, 1, 1, 0.1f));
			GL.Vertex3(0,y + 0.05f,0);
			GL.Vertex3(1,y + 0.05f,0);
			GL.End();
		}
	}
	
	/// <summary>
	/// Builds a material from inline shader source that alpha-blends vertex colours with depth
	/// writes and culling off; `HideAndDontSave` keeps it and its shader out of the hierarchy and
	/// from being unloaded with a scene.
	/// </summary>
	static void CreateLineMaterial () {
	    if (!lineMaterial) {
	        lineMaterial = new Material( "Shader \"Lines/Colored Blended\" {" +
	            "SubShader { Pass { " +
	            "    Blend SrcAlpha OneMinusSrcAlpha " +
	            "    ZWrite Off Cull Off Fog { Mode Off } " +
	            "    BindChannels {" +
				"      Bind \"vertex\", vertex Bind \"color\", color }" +
	            "} } }" );
	        lineMaterial.hideFlags = HideFlags.HideAndDontSave;
	        lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
	    }
	}
}
