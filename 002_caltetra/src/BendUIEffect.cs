/*
 * Bends a tree of UI graphics around a vertical cylinder whose axis lies bendConfig.radius behind
 * a root component. While flat, each non-root component stores its pose in the root's local space.
 * When bending is on, it maps that pose onto the cylinder, treating its horizontal offset as arc
 * length. The root's Bending setter drives the whole tree: it records flat poses, flips each
 * descendant's flag, marks graphics dirty and repositions descendants. Graphic dirty callbacks
 * only raise flags, and the mesh helpers build a grid, recolor it and bend its vertices the same
 * way.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class BendUIEffect : BaseMeshEffect
{
    #region 成员变量
    protected RectTransform    rectTrans;
    public BendConfigAsset     bendConfig;
    /// <summary>
    /// For a non-root component FindRoot fills this with the nearest isRoot ancestor; a root points
    /// at itself.
    /// </summary>
    public BendUIEffect        bendRoot;  //弯曲根节点
    public bool                isRoot;    //是否为根

    /// <summary>
    /// 绝对坐标，不会随BendRoot改变
    /// </summary>
    [HideInInspector, SerializeField]
    protected Vector3 flatPositionToRoot;
    /// <summary>
    /// 绝对旋转，不会随BendRoot改变
    /// </summary>
    [SerializeField, HideInInspector]
    protected Quaternion flatRotationToRoot;
    /// <summary>
    /// SetBendComponentsInChildrenEnable writes this directly for descendants, bypassing the
    /// Bending setter; RecordPosition captures the flat pose only while it is false.
    /// </summary>
    [SerializeField, HideInInspector]
    protected bool bendEnable;  //是否启用弯曲
    /// <summary>
    /// Cached result of CenterPoint in this component's local space, recomputed only when
    /// transform.hasChanged is set.
    /// </summary>
    public Vector3     centerPoint;  //圆中心点坐标
    [SerializeField, HideInInspector]
    protected List<UIVertex> cachedVertices;  //缓存原始顶点数据
    /// <summary>
    /// CheckSize compares this with the RectTransform's current size to decide whether vertices are
    /// dirty.
    /// </summary>
    [HideInInspector, SerializeField]
    protected Vector2  cachedSize;  //控件宽高
    protected Vector3  cachedPosition;  //缓存位置
    protected bool     verticesDirty = false;  //顶点是否脏
    protected bool     materialDirty = false;  //材质是否脏
    #endregion
	#region 生命周期
    protected override void Awake()
    {
        base.Awake();
        rectTrans = GetComponent<RectTransform>();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        rectTrans = GetComponent<RectTransform>();

        //注册Graphic脏的时候调用
        graphic.RegisterDirtyMaterialCallback(OnMaterialDirty);
        graphic.RegisterDirtyVerticesCallback(OnVerticesDirty);
    }
    protected override void OnDisable()
    {
        base.OnDisable();

        // Unregistering mirrors the registration in OnEnable, so a disabled effect stops getting
        // the graphic's dirty notifications.
        graphic.UnregisterDirtyMaterialCallback(OnMaterialDirty);
        graphic.UnregisterDirtyVerticesCallback(OnVerticesDirty);
    }
    protected override void Start()
    {
        base.Start();

        RecordPosition();
    }
    /// <summary>
    /// Runs every frame so the stored flat pose follows any movement made while flat; once
    /// bendEnable is true RecordPosition changes nothing, which keeps the pre-bend pose for
    /// restoring.
    /// </summary>
    protected virtual void LateUpdate()
    {
        RecordPosition();
    }
    #endregion

    #region 属性访问器
    public virtual bool Bending
    {
        get { return bendEnable; }
        set
        {
            if (bendEnable != value)
            {
                // Order matters: flat poses are captured while bendEnable is still false, because
                // RecordPosition ignores bent components; turning bending off records nothing, so
                // the stored pose is what UpdatePosition restores.
                RecordPosition();
                RecordPositionForChildren();
                bendEnable = value;
                if (graphic != null)
                {
                    graphic.SetAllDirty();
                }
                // Descendant flags must flip before UpdatePositionForChildren, because each
                // UpdatePosition branches on its own bendEnable.
                SetBendComponentsInChildrenEnable(bendEnable);
                UpdatePosition();
                UpdatePositionForChildren();
            }
        }
    }

    public virtual BendUIEffect BendRoot
    {
        get
        {
            // The root is resolved again on every read, so it reflects the current parenting.
            FindRoot();
            return bendRoot;
        }
        set
        {
            bendRoot = value;
            // Pushes the root to every descendant, inactive ones included, and copies the root's
            // bendConfig; reading BendRoot for that config runs FindRoot on this component first.
            BendUIEffect[] components = GetComponentsInChildren<BendUIEffect>(true);
            for (int i = 0; i < components.Length; i++)
            {
                if (components[i] != this)
                {
                    components[i].bendRoot = this.bendRoot;
                    components[i].bendConfig = BendRoot.bendConfig;
                }
            }
        }
    }

    public Vector3 CenterPoint
    {
        get
        {
            if (transform.hasChanged)
            {
                // Axis point bendConfig.radius behind the transform along its forward, in local
                // space; with unit scale this is (0, 0, -radius).
                centerPoint = transform.InverseTransformPoint(transform.position - bendConfig.radius * transform.forward);
                // Clearing the flag makes later reads reuse the cached point until the transform
                // moves again; any other code reading hasChanged also sees it cleared.
                transform.hasChanged = false;
            }
            return centerPoint;
        }
    }
    #endregion

    #region 回调
    /// <summary>
    /// Both callbacks are registered with the graphic in OnEnable and only set flags.
    /// </summary>
    protected virtual void OnVerticesDirty()
    {
        verticesDirty = true;
    }
    protected virtual void OnMaterialDirty()
    {
        materialDirty = true;
    }
    #endregion

    #region 接口实现
    public override void ModifyMesh(VertexHelper vh)
    {
        
    }
    #endregion

    #region 自定义函数
    private void FindRoot()
    {
        // A non-root takes the first ancestor with isRoot set, searching upward from its parent;
        // if none exists, bendRoot keeps the value it already had.
        if (!isRoot)
        {
            //遍历父物体中的BendUIEffect组件，决定谁是第一个isRoot==true的 设置为父物体根节点
            for (Transform parentTrans = this.transform.parent; parentTrans != null; parentTrans = parentTrans.parent)
            {
                BendUIEffect component = parentTrans.GetComponent<BendUIEffect>();
                if (component != null && component.isRoot)
                {
                    this.bendRoot = component;
                    break;
                }
            }
            // Non-root components take the resolved root's config, so a tree shares one radius.
            this.bendConfig = bendRoot.bendConfig;
        }
        else
        {
            bendRoot = this;
        }
    }

    public void SetFlatPosition(Vector3 position)
    {
        // Converts a world position into the root's local space as the new flat pose, then applies
        // it at once, bent or flat according to bendEnable.
        this.flatPositionToRoot = this.BendRoot.transform.InverseTransformPoint(position);
        UpdatePosition();
    }

    protected void RecordPosition()
    {
        // The root defines the reference frame, so it has no pose relative to itself.
        if (isRoot)
        {
            return;
        }
        if (!bendEnable)
        {
            flatPositionToRoot = BendRoot.transform.InverseTransformPoint(transform.position);
            // Relative rotation: multiplying the root's rotation by this value gives back the
            // world rotation, as the flat branch of UpdatePosition does.
            flatRotationToRoot = Quaternion.Inverse(BendRoot.transform.rotation) * transform.rotation;
        }
    }
    protected void RecordPositionForChildren()
    {
        // Includes inactive descendants and skips itself; each child's own isRoot and bendEnable
        // decide what it does.
        foreach (var item in GetComponentsInChildren<BendUIEffect>(true))
        {
            if (item != this)
            {
                item.RecordPosition();
            }
        }
    }
    protected void UpdatePosition()
    {
        if (isRoot)
        {
            return;
        }
        if (bendEnable)
        {
            // deltaZ is the cylinder radius at this depth, the z distance in root space from the
            // axis to the flat point; at zero the pose is left unchanged, which avoids dividing by
            // zero.
            float deltaZ = flatPositionToRoot.z - BendRoot.CenterPoint.z;
            if (deltaZ != 0)
            {
                // The x offset is used as arc length, so angle = arc / radius in radians; e.g.
                // radius 10 with unit scale and a flat point at x 5, z 0 gives deltaZ 10, angle
                // 0.5, newDeltaX ≈ 4.79, newDeltaZ ≈ 8.78.
                float angle = (flatPositionToRoot.x - BendRoot.CenterPoint.x) / deltaZ;
                float newDeltaX = deltaZ * Mathf.Sin(angle);
                float newDeltaZ = deltaZ * Mathf.Cos(angle);
                transform.position = BendRoot.transform.TransformPoint(new Vector3(newDeltaX, flatPositionToRoot.y, newDeltaZ) + BendRoot.CenterPoint);
                // The element is turned about y by the same angle that moved its position around
                // the axis.
                Quaternion quaternion = Quaternion.Euler(new Vector3(0, angle * Mathf.Rad2Deg, 0));
                transform.rotation = BendRoot.transform.rotation * flatRotationToRoot * quaternion;
            }
        }
        else
        {
            // The flat branch reverses RecordPosition, putting the element back at its stored
            // pose.
            this.transform.position = BendRoot.transform.TransformPoint(flatPositionToRoot);
            this.transform.rotation = BendRoot.transform.rotation * flatRotationToRoot;
        }

    }
    protected void UpdatePositionForChildren()
    {
        foreach (var item in GetComponentsInChildren<BendUIEffect>(true))
        {
            if (item != this)
            {
                item.UpdatePosition();
            }
        }
    }

    /// <summary>
    /// Builds a widthCount by heightCount grid centered on the origin in the z = 0 plane, with UVs
    /// from 0 to 1; both counts are expected to be at least 1, since each divides a step size.
    /// </summary>
    protected void CreateRectMesh(float width, float height, int widthCount, int heightCount, out List<UIVertex> vertices, out List<int> triangles)
    {
        //构建矩形mesh
        vertices = new List<UIVertex>((widthCount + 1) * (heightCount + 1));
        triangles = new List<int>(6 * widthCount * heightCount);
        //构建顶点数组
        for (int j = 0; j <= heightCount; j++)
        {
            for (int i = 0; i <= widthCount; i++)
            {
                UIVertex vertex = new UIVertex();
                // Row-major order: vertex (i, j) sits at index (widthCount + 1) * j + i.
                vertex.position = new Vector3(-width / 2 + (width / widthCount) * i, -height / 2 + (height / heightCount) * j, 0);
                vertex.uv0 = new Vector2((float)i / widthCount, (float)j / heightCount);
                vertex.color = graphic.color;
                vertices.Add(vertex);
            }
        }
        //构建三角形
        for (int j = 0; j < heightCount; j++)
        {
            for (int i = 0; i < widthCount; i++)
            {
                // Two triangles per cell: lower-left, upper-left, upper-right, then upper-right,
                // lower-right, lower-left; e.g. widthCount 2, heightCount 1 gives 6 vertices, and
                // cell (0, 0) uses 0, 3, 4, 4, 1, 0.
                triangles.Add((widthCount + 1) * j + i);
                triangles.Add((widthCount + 1) * j + i + widthCount + 1);
                triangles.Add((widthCount + 1) * j + i + widthCount + 2);
                triangles.Add((widthCount + 1) * j + i + widthCount + 2);
                triangles.Add((widthCount + 1) * j + i + 1);
                triangles.Add((widthCount + 1) * j + i);
            }
        }
    }
    protected void CheckSize()
    {
        float width = rectTrans.rect.width;
        float height = rectTrans.rect.height;
        // Exact float comparison, so any change in width or height marks vertices dirty.
        if (cachedSize.x != width || cachedSize.y != height)
        {
            verticesDirty = true;
        }
    }
    protected void UpdateVertiecsColor(List<UIVertex> vertices)
    {
        for (int i = 0; i < vertices.Count; i++)
        {
            // UIVertex is a struct, so each element is copied, changed and written back; setting
            // vertices[i].color directly would not compile.
            UIVertex vertex = vertices[i];
            vertex.color = graphic.color;
            vertices[i] = vertex;
        }
    }
    protected void BendMeshCylinder(List<UIVertex> vertices)
    {
        // Moves the root's axis point into this graphic's local space, so vertices are bent where
        // they are.
        Vector3 centerPoint = transform.InverseTransformPoint(BendRoot.transform.TransformPoint(BendRoot.CenterPoint));//圆心坐标
        for (int i = 0; i < vertices.Count; i++)
        {
            UIVertex vertex = vertices[i];
            float deltaZ = vertex.position.z - centerPoint.z;
            // A vertex level with the axis would give a zero radius and a division by zero, so it
            // is left as is.
            if (deltaZ == 0)
            {
                continue;
            }
            // x is measured from this graphic's local origin as arc length; e.g. centerPoint.z =
            // -10 and a vertex at x 3, z 0 give deltaZ 10, angle 0.3, x ≈ 2.96 and z ≈ 9.55 - 10 =
            // -0.45.
            float angle = vertex.position.x / deltaZ;
            vertex.position.x = deltaZ * Mathf.Sin(angle);
            vertex.position.z = deltaZ * Mathf.Cos(angle) + centerPoint.z;
            vertices[i] = vertex;
        }
    }
    /// <summary>
    /// A component is added only when the graphic's exact type is Text or Image; other graphics
    /// without one are skipped.
    /// </summary>
    public void AddBendComponentToChildren()
    {
        foreach (var graphic in GetComponentsInChildren<Graphic>(true))
        {
            if (graphic != this.graphic) //想弯曲的时候 排除自己多一个Bend
            {
                if (graphic.GetComponent<BendUIEffect>() == null)
                {
                    /*暂时只处理Image Text*/
                    if (graphic.GetType() == typeof(Text))
                    {
                        graphic.gameObject.AddComponent<BendText>();
                    }
                    else if (graphic.GetType() == typeof(Image))
                    {
                        graphic.gameObject.AddComponent<BendImage>();
                    }
                    else
                    {
                        continue;
                    }
                    // Setting BendRoot on the new component also passes the root and its config to
                    // that child's own descendants; SetAllDirty then rebuilds the graphic.
                    graphic.GetComponent<BendUIEffect>().BendRoot = this.bendRoot;
                    graphic.SetAllDirty();
                }
                else
                {
                    // An existing effect is enabled again and pointed at this root instead of
                    // getting a second one.
                    graphic.GetComponent<BendUIEffect>().enabled = true;
                    graphic.GetComponent<BendUIEffect>().BendRoot = this.bendRoot;
                    graphic.SetAllDirty();
                }
            }
        }
    }
    public void RemoveBendComponentFromChildren()
    {
        foreach (var graphic in GetComponentsInChildren<Graphic>(true))
        {
            if (graphic != this.graphic)
            {
                if (graphic.GetComponent<BendUIEffect>() != null)
                {
                    // Destroy is deferred to the end of the frame, so these components still exist
                    // for the rest of this frame.
                    Destroy(graphic.GetComponent<BendUIEffect>());
                }
            }
        }
    }
    public virtual void SetBendComponentsInChildrenEnable(bool enable)
    {
        foreach (var item in GetComponentsInChildren<BendUIEffect>(true))
        {
            if (item != this)
            {
                if (item.bendEnable != enable)
                {
                    // Sets the field directly rather than through Bending, so the child neither
                    // records nor moves itself; the caller handles poses. Children already in the
                    // requested state are skipped and not marked dirty.
                    item.bendEnable = enable;
                    if (item.graphic != null)
                    {
                        item.graphic.SetAllDirty();
                    }
                }
            }
        }
    }
    #endregion
}
