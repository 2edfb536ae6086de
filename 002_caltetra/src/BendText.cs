/*
 * Bends a Text's mesh without subdividing it. The triangle stream is cached, bent by the inherited
 * cylinder bend, and written back as a triangle stream. The cache is rebuilt only when it is
 * missing or dirty, and a changed UV on the first generated glyph vertex marks it dirty.
 */
using UnityEngine;
using UnityEngine.UI;

// 加到ui Text
[RequireComponent(typeof(Text))]
public class BendText : BendUIEffect
{
    private string cachedText;
    private Vector2 savedTextUV0;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        base.ModifyMesh(vh);

        if (!IsActive() || !bendEnable)
        {
            return;
        }

        // This check runs before the cache test, so a detected UV change causes a rebuild in this
        // same pass.
        CheckTextFontMaterial();

        float width = rectTrans.rect.width;
        float height = rectTrans.rect.height;

		// A new list is allocated on every rebuild, unlike in BendImage, which reuses its lists.
		if (cachedVertices == null || verticesDirty)
		{
			cachedVertices = new System.Collections.Generic.List<UIVertex>();
			vh.GetUIVertexStream(cachedVertices);
			BendMeshCylinder(cachedVertices);
			cachedSize = new Vector2(width, height);
			cachedText = GetComponent<Text>().text;
		}

        if (materialDirty)
        {
            UpdateVertiecsColor(cachedVertices);
            materialDirty = false;
        }

		vh.Clear();
		vh.AddUIVertexTriangleStream(cachedVertices);
	}

	void CheckTextFontMaterial()
    {
        if(GetComponent<Text>())
        {
            if(GetComponent<Text>().cachedTextGenerator.verts.Count > 0)
            {
                // Only the first vertex is compared; a text with no generated vertices never sets
                // the flag here.
                if(GetComponent<Text>().cachedTextGenerator.verts[0].uv0 != savedTextUV0)
                {
                    savedTextUV0 = GetComponent<Text>().cachedTextGenerator.verts[0].uv0;
                    verticesDirty = true;
                }
            }
        }
    }
}
