/*
 * A UI mesh effect that recolours vertices in groups of six, one quad drawn as two triangles.
 * ModifyMesh copies the triangle stream out of the VertexHelper, recolours it, clears the helper
 * and rebuilds it from the list. In each group, vertices 0, 1 and 5 get topColor and vertices 2, 3
 * and 4 get bottomColor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace QUASATOR.UI
{
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect {

        [SerializeField]
        public Color32 topColor = Color.white;

        [SerializeField]
        public Color32 bottomColor = Color.black;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            List<UIVertex> vertexList = new List<UIVertex>();
            vh.GetUIVertexStream(vertexList);
            ModifyVertices(vertexList);
            vh.Clear();
            vh.AddUIVertexTriangleStream(vertexList);
        }

        public void ModifyVertices(List<UIVertex> vertexList)
        {
            if (!IsActive())
                return;

            if (vertexList.Count > 0)
            {
                // Only full groups of six are coloured; for example, 14 vertices give groups at 0
                // and 6, and vertices 12 and 13 keep their colours.
                for (int count = 0; count < vertexList.Count && vertexList.Count - count >= 6; count = count + 6)
                {
                    ChangeColor(vertexList, count, topColor);
                    ChangeColor(vertexList, count + 1, topColor);
                    ChangeColor(vertexList, count + 2, bottomColor);
                    ChangeColor(vertexList, count + 3, bottomColor);
                    ChangeColor(vertexList, count + 4, bottomColor);
                    ChangeColor(vertexList, count + 5, topColor);
                }
            }
        }

        /// <summary>
        /// UIVertex is a struct, so the changed copy has to be written back into the list; the
        /// Color32 fields convert to Color implicitly.
        /// </summary>
        private void ChangeColor(List<UIVertex> verList, int index, Color color)
        {
            UIVertex uiVertex = verList[index];
            uiVertex.color = color;
            verList[index] = uiVertex;
        }
    }
}
