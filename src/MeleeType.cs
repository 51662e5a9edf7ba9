/*
 * Enumerates whether a melee setup may only defend, only attack, or do both.
 */
using UnityEngine;

public enum MeleeType
{
    OnlyDefense, OnlyAttack, AttackAndDefense
}
