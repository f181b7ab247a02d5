/*
 * A UI mesh effect that gives one quad four separate corner colours. It uses the same copy,
 * recolour and rebuild path as the other gradient effects. Vertices 0 and 5 get bottomLeftColor, 1
 * gets topLeftColor, 2 and 3 get topRightColor, and 4 gets bottomRightColor. Each repeated index
 * takes the same colour, so the two triangles agree where they share a corner.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace QUASATOR.UI
{
    [AddComponentMenu("UI/Effects/ImageGradient")]
    public class ImageGradient : BaseMeshEffect
    {
        [SerializeField]
        public Color32 topLeftColor = Color.white;

        [SerializeField]
        public Color32 topRightColor = Color.blue;

        [SerializeField]
        public Color32 bottomLeftColor =Color.yellow;

        [SerializeField]
        public Color32 bottomRightColor = Color.black;

        /// <summary>
        /// An inactive component returns early, leaving the mesh as Graphic built it.
        /// </summary>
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

        /// <summary>
        /// Recolours only the first six vertices, one quad as two triangles; a mesh with fewer is
        /// left as is. Any further vertices keep their colours.
        /// </summary>
        public void ModifyVertices(List<UIVertex> vertexList)
        {
            if (!IsActive() || vertexList.Count < 6)
                return;

            ChangeColor(vertexList, 0, bottomLeftColor);
            ChangeColor(vertexList, 1, topLeftColor);
            ChangeColor(vertexList, 2, topRightColor);
            ChangeColor(vertexList, 3, topRightColor);
            ChangeColor(vertexList, 4, bottomRightColor);
            ChangeColor(vertexList, 5, bottomLeftColor);
        }

        /// <summary>
        /// UIVertex is a struct, so the modified copy must be stored back at the same index.
        /// </summary>
        private void ChangeColor(List<UIVertex> verList, int index, Color color)
        {
            UIVertex uiVertex = verList[index];
            uiVertex.color = color;
            verList[index] = uiVertex;
        }
    }
}
