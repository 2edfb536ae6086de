// Stand-in for Unity's BaseInputModule and PointerInputModule: the shared pointer helpers that input
// modules use (first raycast, enter/exit along the hierarchy, selection changes).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseInputModule : UIBehaviour
    {
        [System.NonSerialized]
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();
        EventSystem system;
        BaseEventData baseEventData;

        protected EventSystem eventSystem { get { return system != null ? system : (system = GetComponent<EventSystem>()); } }

        protected override void OnEnable() { base.OnEnable(); if (eventSystem != null) eventSystem.UpdateModules(); }

        protected override void OnDisable() { if (eventSystem != null) eventSystem.UpdateModules(); base.OnDisable(); }

        public abstract void Process();

        public virtual void UpdateModule() { }

        public virtual bool IsModuleSupported() { return true; }

        public virtual bool ShouldActivateModule() { return enabled && gameObject.activeInHierarchy; }

        public virtual void ActivateModule() { }

        public virtual void DeactivateModule() { }

        public virtual bool IsPointerOverGameObject(int pointerId) { return false; }

        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            foreach (RaycastResult r in candidates) if (r.gameObject != null) return r;
            return new RaycastResult();
        }

        /// <summary>The nearest object that is an ancestor (or self) of both.</summary>
        protected static GameObject FindCommonRoot(GameObject g1, GameObject g2)
        {
            if (g1 == null || g2 == null) return null;
            for (Transform t1 = g1.transform; t1 != null; t1 = t1.parent)
                for (Transform t2 = g2.transform; t2 != null; t2 = t2.parent)
                    if (t1 == t2) return t1.gameObject;
            return null;
        }

        /// <summary>Sends exit to the objects the pointer left and enter to those it entered, up to
        /// their common root; a null target exits everything hovered.</summary>
        protected void HandlePointerExitAndEnter(PointerEventData currentPointerData, GameObject newEnterTarget)
        {
            if (newEnterTarget == null || currentPointerData.pointerEnter == null)
            {
                foreach (GameObject h in currentPointerData.hovered.ToArray())
                    ExecuteEvents.Execute(h, currentPointerData, ExecuteEvents.pointerExitHandler);
                currentPointerData.hovered.Clear();
                if (newEnterTarget == null) { currentPointerData.pointerEnter = null; return; }
            }
            if (currentPointerData.pointerEnter == newEnterTarget && newEnterTarget) return;
            GameObject commonRoot = FindCommonRoot(currentPointerData.pointerEnter, newEnterTarget);
            if (currentPointerData.pointerEnter != null)
            {
                for (Transform t = currentPointerData.pointerEnter.transform; t != null; t = t.parent)
                {
                    if (commonRoot != null && commonRoot.transform == t) break;
                    ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerExitHandler);
                    currentPointerData.hovered.Remove(t.gameObject);
                }
            }
            currentPointerData.pointerEnter = newEnterTarget;
            for (Transform t = newEnterTarget.transform; t != null && t.gameObject != commonRoot; t = t.parent)
            {
                ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerEnterHandler);
                currentPointerData.hovered.Add(t.gameObject);
            }
        }

        protected virtual BaseEventData GetBaseEventData()
        {
            if (baseEventData == null) baseEventData = new BaseEventData(eventSystem);
            baseEventData.Reset();
            return baseEventData;
        }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        /// <summary>Clears the selection when the pressed object is not the selected one's handler.</summary>
        protected void DeselectIfSelectionChanged(GameObject currentOverGo, BaseEventData pointerEvent)
        {
            GameObject selectHandler = ExecuteEvents.GetEventHandler<ISelectHandler>(currentOverGo);
            if (selectHandler != eventSystem.currentSelectedGameObject) eventSystem.SetSelectedGameObject(null, pointerEvent);
        }

        public override bool IsPointerOverGameObject(int pointerId)
        {
            return m_PointerData.TryGetValue(pointerId, out PointerEventData data) && data.pointerEnter != null;
        }

        public override void DeactivateModule()
        {
            base.DeactivateModule();
            // Pointers are exited and dropped, but the selection stays; Unity also deselects the
            // current object when the module is deactivated.
            foreach (PointerEventData data in m_PointerData.Values) HandlePointerExitAndEnter(data, null);
            m_PointerData.Clear();
        }

        /// <summary>The mouse buttons' state; only created by the modules here.</summary>
        protected class MouseState
        {
        }
    }
}
