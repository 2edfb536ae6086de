/*
 * Replaces an Image's mesh with a subdivided, bent one. ModifyMesh rebuilds the cached vertices
 * and triangle indices only when the cache is missing or marked dirty. To do so it reduces the
 * triangle stream to four corners per quad, splits each quad into a row of pieces, and passes the
 * result to the inherited cylinder bend. Colors are refreshed separately when the material is
 * dirty, and the cached mesh is written back on every call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 加到ui Image
[RequireComponent(typeof(Image))]
public class BendImage : BendUIEffect
{
    protected List<int> cachedTriangles;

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

        CheckSize();
        float width = rectTrans.rect.width;
        float height = rectTrans.rect.height;

        // The lists are cleared and reused rather than reallocated; both must exist together
        // because the vertices and the indices into them are written back as a pair.
        if (cachedVertices == null || cachedTriangles == null || verticesDirty)
        {
            if (cachedVertices != null)
            {
                cachedVertices.Clear();
            }
            else
            {
                cachedVertices = new List<UIVertex>();
            }

            if (cachedTriangles != null)
            {
                cachedTriangles.Clear();
            }
            else
            {
                cachedTriangles = new List<int>();
            }

            List<UIVertex> originVertices = new List<UIVertex>();

            // The original stream must be read before vh.Clear below, which would discard it.
            vh.GetUIVertexStream(originVertices);
            TrisToQuads(originVertices);

            // Each quad occupies four consecutive entries after TrisToQuads, hence the step of 4.
            for (int i = 0; i < originVertices.Count; i += 4)
            {
                CreateQuads(originVertices, i, cachedVertices, cachedTriangles);
            }

            BendMeshCylinder(cachedVertices);
            cachedSize = new Vector2(width, height);
        }

        if (materialDirty)
        {
            UpdateVertiecsColor(cachedVertices);
            materialDirty = false;
        }

        // Clearing first keeps the original quads from being drawn alongside the subdivided mesh.
        vh.Clear();
        vh.AddUIVertexStream(cachedVertices, cachedTriangles);
    }

    void TrisToQuads(List<UIVertex> verts)
    {
        int j = 0;
        int vertLength = verts.Count;
        // Each group of six triangle vertices becomes four corners, e.g. 12 vertices give 8.
        UIVertex[] newVerts = new UIVertex[vertLength / 6 * 4];

        for (int i = 0; i < vertLength; i += 6)
        {
            newVerts[j++] = verts[i];
            newVerts[j++] = verts[i + 1];
            newVerts[j++] = verts[i + 2];
            // This takes the first triangle's three vertices plus index 4, the corner that only
            // the second triangle adds.
            newVerts[j++] = verts[i + 4];
        }

        // The list is rewritten in place, so the caller's list now holds corners, not triangles.
        verts.RemoveRange(0, vertLength);
        verts.AddRange(newVerts);
    }

    void CreateQuads(List<UIVertex> originVertices, int vertIndex, List<UIVertex> outputVertices, List<int> triangles)
    {
        UIVertex[] quad = new UIVertex[4];

        for (int i = 0; i < 4; i++)
        {
            quad[i] = originVertices[i + vertIndex];
        }

        // progress direction is right
        Vector3 progressXVec = quad[2].position - quad[1].position;
        // progress direction is down
        Vector3 progressYVec = quad[1].position - quad[0].position;
        float distanceX = progressXVec.x;
        float distanceY = progressYVec.y;

        // Corner 0 to corner 2 is the quad's diagonal; transforming it and subtracting the
        // transform position gives its extent with rotation and scale applied.
        Vector3 localPosRightTop = transform.TransformPoint(quad[2].position - quad[0].position) - transform.position;
        // The count is the truncated width times the density, e.g. a width of 2.3 at 5 per unit
        // gives 11 pieces; anything under 1 is clamped to 1.
        int piecesX = (int)(localPosRightTop.x * bendConfig.piecesPerUnit);

        if (piecesX < 1)
        {
            piecesX = 1;
        }

        // The quad is split only horizontally, into one row of pieces.
        int piecesY = 1;

        int startVertex = outputVertices.Count;

        // The grid has (piecesX+1)*(piecesY+1) vertices in row-major order, e.g. 6 vertices for
        // piecesX = 2.
        for (int v = 0; v <= piecesY; v++)
        {
            float y = (float)v / piecesY;

            for (int u = 0; u <= piecesX; u++)
            {
                float x = (float)u / piecesX;
                UIVertex vertex = CreateUIVertex(quad, x, y);
                outputVertices.Add(vertex);
            }
        }

        for (int v = 0; v < piecesY; v++)
        {
            for (int u = 0; u < piecesX; u++)
            {
                // startVertex offsets indices into the shared output list. With piecesX = 2, cell
                // u = 0 emits triangles (0,3,4) and (4,1,0), relative to startVertex.
                triangles.Add(startVertex + (piecesX + 1) * v + u);
                triangles.Add(startVertex + (piecesX + 1) * v + u + piecesX + 1);
                triangles.Add(startVertex + (piecesX + 1) * v + u + piecesX + 2);
                triangles.Add(startVertex + (piecesX + 1) * v + u + piecesX + 2);
                triangles.Add(startVertex + (piecesX + 1) * v + u + 1);
                triangles.Add(startVertex + (piecesX + 1) * v + u);
            }
        }
    }

    UIVertex CreateUIVertex(UIVertex[] quad, float x, float y)
    {
        UIVertex v;
        // These are bilinear weights for corners 0 to 3 placed at (0,0), (0,1), (1,1) and (1,0);
        // they sum to 1. For example, x = 0.5 and y = 0 gives 0.5, 0, 0, 0.5, the midpoint of
        // corners 0 and 3.
        float[] weights = new float[]{
            (1.0f - x) * (1.0f - y),
            (1.0f - x) * y,
            x * y,
            x * (1.0f - y)
        };

        Vector2 uv0 = Vector2.zero, uv1 = Vector2.zero;
        Vector3 pos = Vector3.zero;

        for (int i = 0; i < 4; i++)
        {
            uv0 += quad[i].uv0 * weights[i];
            uv1 += quad[i].uv1 * weights[i];
            pos += quad[i].position * weights[i];
        }

        v.position = pos;
        // Color, normal and tangent are copied from corner 0, not interpolated.
        v.color = quad[0].color;
        v.uv0 = uv0;
        v.uv1 = uv1;
        v.normal = quad[0].normal;
        v.tangent = quad[0].tangent;

        return v;
    }
}
