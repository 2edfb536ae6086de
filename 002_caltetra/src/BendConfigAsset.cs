/*
 * An editor-created asset holding the bend radius and the mesh pieces per unit.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Bend Config")]
public class BendConfigAsset : ScriptableObject
{
    public float radius = 4;
    public float piecesPerUnit = 5.0f;
}
