using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
 
/// <summary>
/// Tints a UI element with a vertical gradient from bottomColor to topColor, applied per vertex.
/// </summary>
public class XGradient : BaseMeshEffect
{


	[SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;
	
	// Modify the vertices of the UI element.
	public void ModifyVertices(List<UIVertex> vertexList)
	{
		// When an XTweenColor is attached, its value replaces topColor on every pass, so the
		// stored top colour follows it.
		if (this.GetComponent<XTweenColor>() != null) {
			topColor = this.GetComponent<XTweenColor> ().value;
		}
		// XTweenAlpha's value overrides the alpha of both ends before the lerp uses them.
		if (this.GetComponent<XTweenAlpha>() != null) {
			Color c = topColor;
			c.a = this.GetComponent<XTweenAlpha> ().value;
			topColor = c;
			c = bottomColor;
			c.a = this.GetComponent<XTweenAlpha> ().value;
			bottomColor = c;
		}
        // We want to apply the vertical gradient to the vertices.
        if (!IsActive())
                return;

        int count = vertexList.Count;

        // Both bounds start at the first vertex so one scan finds the vertical extent.
        var topY = vertexList[0].position.y;
        var bottomY = vertexList[0].position.y;

        // Scan for the minimum and maximum Y values in the Vertex list.
        for (var i = 1; i < count; i++)
        {
            var y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        var uiElementHeight = topY - bottomY;

        // Lerp the vertex colors between the defined start and end colors using
        // the normalized Y position.
        for (var i = 0; i < count; i++)
        {
            UIVertex uiVertex = vertexList[i];
            // Example: bottomY -20, topY 20, vertex at y 10 gives (10+20)/40 = 0.75 of the way to
            // topColor.
            uiVertex.color =  Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);

            vertexList[i] = uiVertex; 
        }
	}
	
	// The UI calls this each time it rebuilds the element's mesh: the gradient is applied to its vertices.
	public override void ModifyMesh(VertexHelper vh)
	{
		List<UIVertex> vertexList = new List<UIVertex>();
		vh.GetUIVertexStream(vertexList);
		ModifyVertices(vertexList);
		vh.Clear();
		vh.AddUIVertexTriangleStream(vertexList);
	}

	// The Mesh overload is not used: it returns with no action.
	public override void ModifyMesh(Mesh mesh)
	{
		
	}
}
