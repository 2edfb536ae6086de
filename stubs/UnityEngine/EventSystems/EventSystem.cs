// Stand-in for Unity's EventSystem: keeps the selection and the input modules, and each frame lets
// the current module Process; RaycastAll asks every enabled raycaster.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();
        readonly List<BaseInputModule> modules = new List<BaseInputModule>();
        GameObject selected;
        bool selecting;

        /// <summary>The last enabled EventSystem.</summary>
        public static EventSystem current { get { return systems.Count > 0 ? systems[systems.Count - 1] : null; } }

        public BaseInputModule currentInputModule { get; private set; }

        public GameObject currentSelectedGameObject { get { return selected; } }

        protected override void OnEnable() { systems.Remove(this); systems.Add(this); UpdateModules(); }

        protected override void OnDisable()
        {
            if (currentInputModule != null) { currentInputModule.DeactivateModule(); currentInputModule = null; }
            systems.Remove(this);
        }

        /// <summary>Collects the active input modules on this object.</summary>
        public void UpdateModules()
        {
            modules.Clear();
            foreach (BaseInputModule m in GetComponents<BaseInputModule>()) if (m.IsActive()) modules.Add(m);
        }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        /// <summary>Sends deselect to the old selection and select to the new one.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A call made while a selection change is running is dropped silently; Unity logs an
            // error in that case.
            if (selecting || selected == this.selected) return;
            selecting = true;
            ExecuteEvents.Execute(this.selected, pointer, ExecuteEvents.deselectHandler);
            this.selected = selected;
            ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
            selecting = false;
        }

        /// <summary>Casts through every enabled raycaster and sorts the hits nearest and topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster r in RaycasterManager.GetRaycasters())
            {
                if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
            }
            raycastResults.Sort(Compare);
        }

        static int Compare(RaycastResult a, RaycastResult b)
        {
            // Unlike Unity, results from different raycasters are not first ordered by their
            // cameras' depth; only the two priorities are compared.
            if (a.module != b.module && a.module != null && b.module != null)
            {
                if (a.module.sortOrderPriority != b.module.sortOrderPriority) return b.module.sortOrderPriority.CompareTo(a.module.sortOrderPriority);
                if (a.module.renderOrderPriority != b.module.renderOrderPriority) return b.module.renderOrderPriority.CompareTo(a.module.renderOrderPriority);
            }
            if (a.sortingLayer != b.sortingLayer) return b.sortingLayer.CompareTo(a.sortingLayer);
            if (a.sortingOrder != b.sortingOrder) return b.sortingOrder.CompareTo(a.sortingOrder);
            if (a.module == b.module && a.depth != b.depth) return b.depth.CompareTo(a.depth);
            if (a.distance != b.distance) return a.distance.CompareTo(b.distance);
            return a.index.CompareTo(b.index);
        }

        public bool IsPointerOverGameObject(int pointerId) { return currentInputModule != null && currentInputModule.IsPointerOverGameObject(pointerId); }

        /// <summary>As Unity does each frame: update the modules, switch to the first that should be
        /// active, else let the current one Process.</summary>
        protected virtual void Update()
        {
            if (current != this) return;
            foreach (BaseInputModule m in modules.ToArray()) if (m != null) m.UpdateModule();
            bool changed = false;
            foreach (BaseInputModule m in modules.ToArray())
            {
                if (m != null && m.IsModuleSupported() && m.ShouldActivateModule())
                {
                    if (currentInputModule != m) { ChangeEventModule(m); changed = true; }
                    break;
                }
            }
            if (currentInputModule == null)
            {
                foreach (BaseInputModule m in modules.ToArray())
                {
                    if (m != null && m.IsModuleSupported()) { ChangeEventModule(m); changed = true; break; }
                }
            }
            if (!changed && currentInputModule != null) currentInputModule.Process();
        }

        void ChangeEventModule(BaseInputModule module)
        {
            if (currentInputModule == module) return;
            if (currentInputModule != null) currentInputModule.DeactivateModule();
            if (module != null) module.ActivateModule();
            currentInputModule = module;
        }
    }
}
