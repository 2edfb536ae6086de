/*
 * A serializable copy of UIVertex's color, normal, position, tangent and first two UV channels;
 * toUIVertex assembles the struct again from these fields.
 */
using UnityEngine;

[System.Serializable]
public class SerializedUIVertex
{
    public Color32 color;
    public Vector3 normal;
    public Vector3 position;
    public Vector4 tangent;
    public Vector2 uv0;
    public Vector2 uv1;

    public SerializedUIVertex(UIVertex uiv)
    {
        this.color =     uiv.color;
        this.normal =    uiv.normal;
        this.position =  uiv.position;
        this.tangent =   uiv.tangent;
        this.uv0 =       uiv.uv0;
        this.uv1 =       uiv.uv1;
    }

    public UIVertex toUIVertex()
    {
        UIVertex uiv;
        uiv.color =    this.color;
        uiv.normal =   this.normal;
        uiv.position = this.position;
        uiv.tangent =  this.tangent;
        uiv.uv0 =      this.uv0;
        uiv.uv1 =      this.uv1;
        return uiv;
    }
}
