/*
 * Mesh effect that colours a UI element's vertices with a vertical gradient, from bottomColor at
 * the lowest vertex to topColor at the highest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGTextColorTransMono : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;
	[SerializeField]
	private Color32 bottomColor = Color.black;

    /// <summary>
    /// Reused on every rebuild so that no new list is allocated each time.
    /// </summary>
    private List<UIVertex> vertexList = new List<UIVertex>();
	
	public override void ModifyMesh(VertexHelper vh)
	{
		// IsActive is false while the component is disabled, so the mesh then passes through
		// unchanged.
		if (!this.IsActive())
			return;

	    vertexList.Clear();
        // The stream comes back as a triangle list, which is why the mesh is rebuilt with
        // AddUIVertexTriangleStream.
        vh.GetUIVertexStream(this.vertexList);
		int count = vertexList.Count;
		ApplyGradient(vertexList, 0, count);
		vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
	}
	
    private void ApplyGradient(List<UIVertex> vertexList, int start, int end)
	{
		if (start >= end)
			return;

		float top = vertexList[0].position.y;
		float bottom = vertexList[0].position.y;
		
		for (int i = start; i < end; ++i)
		{
			float y = vertexList[i].position.y;
			if (y > top)
			{
				top = y;
			}
			else if (y < bottom)
			{
				bottom = y;
			}
		}
		
		float uiElementHeight = top - bottom;
		
		for (int i = start; i < end; ++i)
		{
			UIVertex uiVertex = vertexList[i];
			// Example: with bottom 0 and top 20, a vertex at y 5 gets the colour a quarter of the
			// way from bottomColor to topColor.
			uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottom)/uiElementHeight);
            vertexList[i] = uiVertex;
		}
	}
}
