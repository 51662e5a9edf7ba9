/*
 * Lists three camera modes: free directional, fixed angle and fixed point.
 */
using UnityEngine;

public enum TPCameraMode
{
    FreeDirectional,
    FixedAngle,
    FixedPoint
}
