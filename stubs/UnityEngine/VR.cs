// Stand-in for Unity's UnityEngine.VR.VRSettings: the engine's own VR support is off.
namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static bool enabled { get; set; }
    }
}
