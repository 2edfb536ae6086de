// Stand-in for Unity's Renderer, MeshRenderer, LineRenderer, RenderTexture, RenderSettings, GL and
// Animator: they hold their values; nothing is drawn. The Animator runs the events of a played
// state from a stand-in-only controller (see Animator.StandInEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material materialValue;
        public bool enabled = true;
        public Material sharedMaterial;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        /// <summary>The renderer's own copy of its shared material, made on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (materialValue == null)
                {
                    materialValue = sharedMaterial != null ? new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" } : new Material((Shader)null);
                    sharedMaterial = materialValue;
                }
                return materialValue;
            }
            set { materialValue = value; sharedMaterial = value; }
        }

        internal override object CloneForInstantiate()
        {
            Renderer r = (Renderer)base.CloneForInstantiate();
            r.materialValue = null;
            return r;
        }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public void SetPosition(int index, Vector3 position) { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static float ambientIntensity { get; set; } = 1f;
    }

    public static class GL
    {
        public static void InvalidateState() { }
    }

    /// <summary>Animation states play for the time the stand-in controller gives them; nothing moves.</summary>
    public class Animator : Behaviour
    {
        readonly List<KeyValuePair<string, KeyValuePair<float, string>>> events = new List<KeyValuePair<string, KeyValuePair<float, string>>>();
        int playId;

        /// <summary>Stand-in only, the controller the editor would hold: when a state is played (Play, or a
        /// trigger of the same name), after time seconds the animation event `message` is sent to the
        /// object's behaviours (SendMessage).</summary>
        public void StandInEvent(string state, float time, string message)
        {
            events.Add(new KeyValuePair<string, KeyValuePair<float, string>>(state, new KeyValuePair<float, string>(time, message)));
        }

        public void SetTrigger(string name) { Play(name); }

        /// <summary>Plays the state: its events are sent on the frame loop, the earlier play's pending ones are dropped.</summary>
        public void Play(string stateName)
        {
            int id = ++playId;
            foreach (KeyValuePair<string, KeyValuePair<float, string>> e in events)
            {
                if (e.Key != stateName) continue;
                string message = e.Value.Value;
                StandIn.Frames.After(e.Value.Key, () =>
                {
                    if (id == playId && !destroyed && isActiveAndEnabled) gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
                });
            }
        }
    }
}
