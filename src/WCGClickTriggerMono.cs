/*
 * UI Graphic that draws nothing: it ignores material and vertex dirty notifications, and
 * OnPopulateMesh leaves the vertex helper empty.
 */
using UnityEngine.UI;

public class WCGClickTriggerMono : Graphic
{
    public override void SetMaterialDirty()
    {
    }

    public override void SetVerticesDirty()
    {
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
