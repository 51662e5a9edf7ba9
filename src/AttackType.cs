/*
 * Enumerates two attack kinds: fighting unarmed or with a melee weapon.
 */
using UnityEngine;

public enum AttackType
{
    Unarmed, MeleeWeapon
}
