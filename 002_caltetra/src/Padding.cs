/*
 * Serializable float insets for the left, right, top and bottom edges.
 */
using UnityEngine;
using System;

[System.Serializable]
public struct Padding
{
    public float left;
    public float right;
    public float top;
    public float bottom;
}
