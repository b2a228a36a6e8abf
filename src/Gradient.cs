using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect {

    [SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh) {
        if (!IsActive()) {
            return;
        }
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        ModifyVertices(vertexList);

        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }

    public void ModifyVertices(List<UIVertex> vertexList) {
        int count = vertexList.Count;
        if (count == 0) {
            return;
        }

        float bottomY = vertexList[0].position.y;
        float topY = vertexList[0].position.y;

        // The else-if works because both bounds start at the first vertex, so one value can't be
        // above the top and below the bottom at once.
        for (int i = 1; i < count; i++) {
            float y = vertexList[i].position.y;
            if (y > topY) {
                topY = y;
            } else if (y < bottomY) {
                bottomY = y;
            }
        }

        float height = topY - bottomY;

        for (int i = 0; i < count; i++) {
            UIVertex uiVertex = vertexList[i];
            // Example: a vertex at y 5 between a bottom of 0 and a top of 10 gets the color
            // halfway. If all vertices share one y, height is 0 and they all get the bottom color.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, height > 0 ? (uiVertex.position.y - bottomY) / height : 0);
            vertexList[i] = uiVertex;
        }
    }
}
