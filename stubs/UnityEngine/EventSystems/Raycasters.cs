// Stand-in for Unity's BaseRaycaster and its registry: enabled raycasters are listed for
// EventSystem.RaycastAll.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        public abstract Camera eventCamera { get; }

        public virtual int sortOrderPriority { get { return int.MinValue; } }

        public virtual int renderOrderPriority { get { return int.MinValue; } }

        protected override void OnEnable() { base.OnEnable(); RaycasterManager.AddRaycaster(this); }

        protected override void OnDisable() { RaycasterManager.RemoveRaycaster(this); base.OnDisable(); }
    }

    internal static class RaycasterManager
    {
        static readonly List<BaseRaycaster> raycasters = new List<BaseRaycaster>();

        public static void AddRaycaster(BaseRaycaster r) { if (!raycasters.Contains(r)) raycasters.Add(r); }

        public static void RemoveRaycaster(BaseRaycaster r) { raycasters.Remove(r); }

        public static List<BaseRaycaster> GetRaycasters() { raycasters.RemoveAll(r => r == null); return new List<BaseRaycaster>(raycasters); }
    }
}
