/*
 * Tests pass a stream of grey vertices through each mesh effect via VertexHelper and compare the
 * colours that come back, vertex by vertex. They also check that VisibilityProxy reports
 * visibility only for the frame in which it was rendered.
 */
using System.Collections.Generic;
using System.Linq;
using QUASATOR.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MeshEffectTests
{
    private static readonly Color32 grey = new Color32(128, 128, 128, 255);

    /// <summary>
    /// Has the effect modify a stream of grey vertices, as the engine hands it over.
    /// </summary>
    private static List<Color32> Modify(BaseMeshEffect effect, int vertexCount)
    {
        VertexHelper vh = new VertexHelper();
        // Every vertex starts grey, so any vertex the effect skips stays grey in the result.
        vh.AddUIVertexTriangleStream(Enumerable.Repeat(new UIVertex { color = grey }, vertexCount).ToList());
        effect.ModifyMesh(vh);
        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);
        return stream.Select(v => v.color).ToList();
    }

    private static T Effect<T>() where T : BaseMeshEffect, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    [Fact]
    public void GradientColoursEveryWholeGroupTopAndBottom()
    {
        Color32 t = Color.white, b = Color.black;
        List<Color32> colors = Modify(Effect<Gradient>(), 15);
        Color32[] group = { t, t, b, b, b, t };
        // Fifteen vertices make two whole groups of six plus three left over; only the whole
        // groups are coloured top, top, bottom, bottom, bottom, top.
        Assert.Equal(group.Concat(group).Concat(Enumerable.Repeat(grey, 3)), colors);
    }

    [Fact]
    public void ImageGradientColoursTheCornersOfTheFirstQuad()
    {
        Color32 tl = Color.white, tr = Color.blue, bl = Color.yellow, br = Color.black;
        List<Color32> colors = Modify(Effect<ImageGradient>(), 8);
        // Only the first six vertices, the first quad's two triangles, get corner colours. With
        // three vertices there is no whole quad, so nothing changes.
        Assert.Equal(new[] { bl, tl, tr, tr, br, bl, grey, grey }, colors);
        Assert.Equal(new[] { grey, grey, grey }, Modify(Effect<ImageGradient>(), 3));
    }

    [Fact]
    public void ImageCommonGradientColoursTheSlicedImageInBands()
    {
        Color32 t = Color.white, b = Color.yellow;
        Color32[] bottom = { b, b, b, b, b, b }, blend = { b, t, t, t, b, b }, top = { t, t, t, t, t, t };
        Color32[] column = bottom.Concat(blend).Concat(top).ToArray();
        List<Color32> colors = Modify(Effect<ImageCommonGradient>(), 60);
        // Sixty vertices make three columns of eighteen, each with a bottom band, a blending band
        // and a top band, plus six more that are all top.
        Assert.Equal(column.Concat(column).Concat(column).Concat(top), colors);
    }

    [Fact]
    public void DisabledEffectLeavesTheColours()
    {
        Gradient effect = Effect<Gradient>();
        effect.enabled = false;
        // A disabled effect returns the stream unchanged, so every vertex stays grey.
        Assert.All(Modify(effect, 6), c => Assert.Equal(grey, c));
    }

    [Fact]
    public void VisibilityProxyIsVisibleOnlyInTheFrameItWasRendered()
    {
        VisibilityProxy proxy = new GameObject("Proxy").AddComponent<VisibilityProxy>();
        Time.frameCount = 10;
        proxy.OnWillRenderObject();
        Assert.True(proxy.WasVisibleThisFrame());
        Time.frameCount++;
        // The flag is tied to the frame count at render time, so advancing one frame clears it.
        Assert.False(proxy.WasVisibleThisFrame());
    }
}
