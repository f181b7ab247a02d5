// Stand-in for the Unity engine's UI components and mesh effect types: the members the game's scripts and the host use.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public int fontSize = 14;
        public float lineSpacing = 1;
        public bool supportRichText = true;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow = VerticalWrapMode.Truncate;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10;
        public int resizeTextMaxSize = 40;
        /// <summary>
        /// Black here; Unity's Graphic starts white.
        /// </summary>
        public Color color = Color.black;
        public bool raycastTarget = true;
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        public FitMode horizontalFit = FitMode.Unconstrained;
        public FitMode verticalFit = FitMode.Unconstrained;
    }

    public struct UIVertex
    {
        public Color32 color;
    }

    /// <summary>
    /// The triangle stream of one mesh, three vertices a triangle.
    /// </summary>
    public class VertexHelper
    {
        private readonly List<UIVertex> stream = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> output)
        {
            output.Clear();
            output.AddRange(stream);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            stream.AddRange(verts);
        }

        public void Clear()
        {
            stream.Clear();
        }
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive()
        {
            // In this stub only the object's own active flag counts; Unity's IsActive also needs
            // every parent active.
            return enabled && gameObject.activeSelf;
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
