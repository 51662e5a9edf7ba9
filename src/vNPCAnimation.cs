/*
 * Defines two enums: a rig kind, humanoid or generic, and sixteen named bones across arms, legs,
 * chest and head.
 */
using UnityEngine;

public enum AnimationType
{
    Humanoid, Generic
}

public enum vHumanBones
{
    RightHand,
    RightLowerArm,
    RightUpperArm,
    RightShoulder,
    LeftHand,
    LeftLowerArm,
    LetfUpperArm,
    LeftShoulder,
    RightFoot,
    RightLowerLeg,
    RightUpperLeg,
    LeftFoot,
    LeftLowerLeg,
    LeftUpperLeg,
    Chest,
    Head,
}
