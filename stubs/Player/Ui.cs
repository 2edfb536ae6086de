// The Player's build helpers: the shapes the scene and prefab builders repeat (UI objects, world
// canvases, the VR camera rig and the input rig), as the editor's scene and prefab files hold them.
using System;
using System.Reflection;
using Fenrelor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VRBrowser;

namespace Player
{
    /// <summary>
    /// A button's persistent onClick call, as the editor serializes it: on Awake it adds a listener
    /// that calls the named public method of the target (Instantiate keeps the target within the copy).
    /// </summary>
    public class OnClickCall : MonoBehaviour
    {
        public Button button;
        public Component target;
        public string method;

        void Awake()
        {
            Component t = target;
            MethodInfo m = t.GetType().GetMethod(method, Type.EmptyTypes);
            button.onClick.AddListener(() => m.Invoke(t, null));
        }
    }

    public static class Ui
    {
        /// <summary>A UI object (RectTransform) of the given size under parent, local transform reset.</summary>
        public static GameObject Go(Transform parent, string name, float width = 100, float height = 100)
        {
            GameObject go = new GameObject(name);
            RectTransform rt = go.AddComponent<RectTransform>();
            rt.sizeDelta = new Vector2(width, height);
            if (parent != null) rt.SetParent(parent, false);
            return go;
        }

        public static GameObject Go(GameObject parent, string name, float width = 100, float height = 100)
        {
            return Go(parent != null ? parent.transform : null, name, width, height);
        }

        public static Text Text(GameObject parent, string name, string text = "", float width = 600, float height = 60)
        {
            Text t = Go(parent, name, width, height).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Image Image(GameObject parent, string name, float width = 100, float height = 100)
        {
            return Go(parent, name, width, height).AddComponent<Image>();
        }

        /// <summary>
        /// The editor's anchors to corners: the anchors on the object's corners in its parent's rect (a prefab
        /// root's in the 1920 x 1080 UI root it is made for), so it stretches with its parent as the UI's width changes.
        /// </summary>
        public static void Stretch(GameObject go)
        {
            RectTransform rt = (RectTransform)go.transform;
            RectTransform parent = rt.parent as RectTransform;
            Rect p = parent != null ? parent.rect : new Rect(-960, -540, 1920, 1080);
            Rect own = rt.rect;
            Vector2 at = new Vector2(rt.localPosition.x - p.xMin, rt.localPosition.y - p.yMin);
            rt.anchorMin = new Vector2((at.x + own.xMin) / p.width, (at.y + own.yMin) / p.height);
            rt.anchorMax = new Vector2((at.x + own.xMax) / p.width, (at.y + own.yMax) / p.height);
            rt.sizeDelta = Vector2.zero;
            rt.anchoredPosition = Vector2.zero;
        }

        /// <summary>A horizontal slider at localPosition with its "Background" Image to hit, as the editor's default slider.</summary>
        public static Slider Slider(GameObject parent, string name, float width, float height, Vector3 localPosition)
        {
            GameObject go = Go(parent, name, width, height);
            go.transform.localPosition = localPosition;
            Image(go, "Background", width, height);
            return go.AddComponent<Slider>();
        }

        /// <summary>A CanvasGroup (tiles and panels fade and block raycasts through it).</summary>
        public static CanvasGroup Group(GameObject go, float alpha = 1f)
        {
            CanvasGroup g = go.AddComponent<CanvasGroup>();
            g.alpha = alpha;
            return g;
        }

        /// <summary>A Button on the object (with an Image to hit) whose click calls target.method.</summary>
        public static Button Click(GameObject go, Component target, string method)
        {
            if (go.GetComponent<Graphic>() == null) go.AddComponent<Image>();
            Button b = go.GetComponent<Button>() ?? go.AddComponent<Button>();
            OnClickCall call = go.AddComponent<OnClickCall>();
            call.button = b;
            call.target = target;
            call.method = method;
            return b;
        }

        /// <summary>A child button of the given size whose click calls target.method.</summary>
        public static Button Button(GameObject parent, string name, Component target, string method, float width = 100, float height = 100)
        {
            return Click(Go(parent, name, width, height), target, method);
        }

        /// <summary>A tile's selection frame: an Image of the given size, hidden by its CanvasGroup.</summary>
        public static GameObject Frame(GameObject tile, float width, float height)
        {
            GameObject frame = Image(tile, "SelectFrame", width, height).gameObject;
            Group(frame, 0);
            return frame;
        }

        /// <summary>
        /// The previous, current and next page panels (Page0-2) an AbstractPageView finds among its children:
        /// grids of columns x rows cells, the view's size, step apart side by side, stretching with the view.
        /// </summary>
        public static void Pages(GameObject view, int columns, int rows, float step)
        {
            Vector2 size = ((RectTransform)view.transform).sizeDelta;
            for (int i = 0; i < 3; i++)
            {
                GameObject page = Go(view, "Page" + i, size.x, size.y);
                page.transform.localPosition = new Vector3((i - 1) * step, 0, 0);
                Stretch(page);
                GridPanel grid = page.AddComponent<GridPanel>();
                grid.columnCount = columns;
                grid.rowCount = rows;
                grid.columnDevider = 20;
                grid.rowDevider = 20;
            }
        }

        /// <summary>A world-space canvas with the project's ray raycaster.</summary>
        public static Canvas WorldCanvas(GameObject go)
        {
            if (!(go.transform is RectTransform)) go.AddComponent<RectTransform>();
            Canvas c = go.AddComponent<Canvas>();
            c.renderMode = RenderMode.WorldSpace;
            go.AddComponent(Type.GetType("VRBrowser.RayGraphicRaycaster, Caltetra"));
            return c;
        }

        /// <summary>A world-space canvas placed at localPosition and scaled 0.002.</summary>
        public static Canvas WorldCanvas(GameObject go, Vector3 localPosition)
        {
            go.transform.localPosition = localPosition;
            go.transform.localScale = Vector3.one * 0.002f;
            return WorldCanvas(go);
        }

        /// <summary>
        /// The VR camera rig and the InputController object, as the input notes describe, built
        /// inactive with their fields set, then activated. Returns the InputController object.
        /// </summary>
        public static GameObject InputRig()
        {
            GameObject rig = new GameObject("ZionVR");
            rig.SetActive(false);
            GameObject head = new GameObject("Head");
            head.transform.SetParent(rig.transform, false);
            Camera cam = head.AddComponent<Camera>();
            head.tag = "MainCamera";
            head.AddComponent<FenrelorTrackedObject>();
            head.AddComponent<ZionCamera>();
            GameObject left = Hand(rig, "Left");
            GameObject right = Hand(rig, "Right");
            GameObject laser = new GameObject("Laser");
            laser.transform.SetParent(right.transform, false);
            laser.AddComponent<LineRenderer>();
            LaserInputPointerGeneric laserPointer = laser.AddComponent<LaserInputPointerGeneric>();
            GameObject model = new GameObject("Model");
            model.transform.SetParent(right.transform, false);
            FenrelorTrackedDeviceManager devices = rig.AddComponent<FenrelorTrackedDeviceManager>();
            devices.head = head;
            devices.left = left;
            devices.right = right;
            GameObject reticle = new GameObject("Reticle");
            reticle.transform.SetParent(rig.transform, false);
            GazeInputPointerGeneric gaze = reticle.AddComponent<GazeInputPointerGeneric>();
            gaze.zionVR = rig.transform;
            gaze.center = Image(reticle, "Center", 10, 10);
            gaze.progress = Image(reticle, "Progress", 10, 10);
            gaze.distanceScale = 0.05f;

            GameObject input = new GameObject("InputController");
            input.SetActive(false);
            input.AddComponent<EventSystem>();
            input.AddComponent<RayInputModule>();
            InputConfigGeneric config = input.AddComponent<InputConfigGeneric>();
            config.gazeInputPointer = gaze;
            config.gazeReticle = reticle;
            config.gazeRayCamera = cam;
            config.laserInputPointer = laserPointer;
            config.controllerModel = model;
            config.laserTrans = laser.transform;
            input.AddComponent<InputController>();
            rig.SetActive(true);
            input.SetActive(true);
            return input;
        }

        static GameObject Hand(GameObject rig, string name)
        {
            GameObject hand = new GameObject(name);
            hand.transform.SetParent(rig.transform, false);
            hand.AddComponent<FenrelorTrackedController>();
            hand.AddComponent<FenrelorTrackedObject>();
            return hand;
        }
    }
}
