using UnityEngine;

public static class GameObjectExtension
{
    /// <summary>
    /// Instantiates the prefab as a child of parent, with local position, rotation and scale reset.
    /// </summary>
    public static GameObject InstantiateChild(this GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab);
        child.transform.SetParent(parent.transform, false);
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;
        return child;
    }
}
