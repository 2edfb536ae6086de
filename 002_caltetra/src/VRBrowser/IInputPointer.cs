using UnityEngine;


/// <summary>
/// Interface for any input pointer.
/// </summary>
namespace VRBrowser
{
    /// <summary>
    /// Interface input point.
    /// </summary>
    public interface IInputPointer
    {
        /// <summary>
        /// Called when the user's gaze enters the collider.
        /// </summary>
        /// <param name="targetObject">Target object.</param>
        /// <param name="intersectionPosition">Intersection position.</param>
        void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition);

        /// <summary>
        /// Called when the user's gaze stays on the collider.
        /// Event signature will be the same function call as "Update" event, allowing to update the pointer appearance.
        /// </summary>
        /// <param name="targetObject">Target object.</param>
        /// <param name="intersectionPosition">Intersection position.</param>
        void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition);

        /// <summary>
        /// Called when the user's gaze exits the collider.
        /// </summary>
        /// <param name="targetObject">Target object.</param>
        void OnPointerExit(GameObject targetObject);

        /// <summary>
        /// Called when the user is looking on the GameObject and triggers (click, tap, vr trigger) on input device.
        /// </summary>
        /// <returns><c>true</c>, if pointer pressed was called, <c> false
        /// otherwise .</c></returns>
        bool PointerPressed();


        /// <summary>
        /// Called when the user is looking on the GameObject and releases the trigger (click, tap, vr trigger).
        /// </summary>
        /// <returns><c>true</c>, if pointer released was called, <c> false
        /// otherwise .</c></returns>
        bool PointerReleased();
    }
}
