/*
 * Platform selector; Generic is listed first, so it is the default value.
 */
using UnityEngine;

namespace VRBrowser
{
    public enum Platform {Generic, Xiaomi}
}
