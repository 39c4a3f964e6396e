/*
 * Declares an enum with the two values Selective and Fullscreen.
 */
using UnityEngine;

namespace MK.Glow
{
    public enum GlowType {Selective, Fullscreen}
}
