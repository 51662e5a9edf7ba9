/*
 * Bit flags for hit box effects; Damage and Recoil combine into 3.
 */
using UnityEngine;


[System.Flags]
public enum vHitBoxType
{
    Damage = 1,
    Recoil = 2
}
