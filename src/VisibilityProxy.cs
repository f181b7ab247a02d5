/*
 * Records the frame on which Unity last called OnWillRenderObject, letting callers test whether
 * this object rendered this frame.
 */
using UnityEngine;

public class VisibilityProxy : MonoBehaviour {
    private int m_LastVisibleAtFrame;

    public void OnWillRenderObject() {
        m_LastVisibleAtFrame = Time.frameCount;
    }
    public bool WasVisibleThisFrame() {
        return (m_LastVisibleAtFrame == Time.frameCount);
    }
}
