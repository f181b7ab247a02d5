/*
 * A UI mesh effect that uses the same copy, recolour and rebuild path as Gradient. The colour
 * pattern of each six-vertex group depends on the group's starting index. Groups starting at
 * vertex 0, 18 or 36 are filled entirely with bottomColor. Groups at 6, 24 or 42 mix the colours,
 * and all other groups are filled with topColor. Any trailing vertices short of a full group are
 * left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace QUASATOR.UI
{
    [AddComponentMenu("UI/Effects/ImageCommonGradient")]
    public class ImageCommonGradient : BaseMeshEffect
    {
        [SerializeField]
        public Color32 topColor = Color.white;

        [SerializeField]
        public Color32 bottomColor = Color.yellow;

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

            for (int count = 0; count < vertexList.Count && vertexList.Count - count >= 6; count = count + 6)
            {
                // For example, the group at count 12 matches neither list and becomes all
                // topColor, as does any group at 48 or beyond.
                if (count == 0 || count == 18 || count == 36)
                {
                    ChangeColor(vertexList, count, bottomColor);
                    ChangeColor(vertexList, count + 1, bottomColor);
                    ChangeColor(vertexList, count + 2, bottomColor);
                    ChangeColor(vertexList, count + 3, bottomColor);
                    ChangeColor(vertexList, count + 4, bottomColor);
                    ChangeColor(vertexList, count + 5, bottomColor);
                }
                else if (count == 6 || count == 42 || count == 24)
                {
                    ChangeColor(vertexList, count, bottomColor);
                    ChangeColor(vertexList, count + 1, topColor);
                    ChangeColor(vertexList, count + 2, topColor);
                    ChangeColor(vertexList, count + 3, topColor);
                    ChangeColor(vertexList, count + 4, bottomColor);
                    ChangeColor(vertexList, count + 5, bottomColor);
                }
                else
                {
                    ChangeColor(vertexList, count, topColor);
                    ChangeColor(vertexList, count + 1, topColor);
                    ChangeColor(vertexList, count + 2, topColor);
                    ChangeColor(vertexList, count + 3, topColor);
                    ChangeColor(vertexList, count + 4, topColor);
                    ChangeColor(vertexList, count + 5, topColor);
                }
            }
        }

        /// <summary>
        /// Writes the changed struct copy back into the list, since UIVertex is a value type.
        /// </summary>
        private void ChangeColor(List<UIVertex> verList, int index, Color color)
        {
            UIVertex uiVertex = verList[index];
            uiVertex.color = color;
            verList[index] = uiVertex;
        }
    }
}
