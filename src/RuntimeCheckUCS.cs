/*
 * Declares serializable enums for character movement, enemy and overall game states, modes for
 * carrying movement into a jump, and radar screen positions.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;


[System.Serializable]
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

[System.Serializable]
public enum EnemyStates
{
    IDLE ,
    RUN,
    FIRE,
    DEAD
}
[System.Serializable]
public enum GameStates
{
    PLAY,
    PAUSED,
    COMPLETED,
    FAILED
}

[System.Serializable]
public enum MovementTransferOnJump
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}

[System.Serializable]
public enum radarLocationValues
{
    topLeft = 0,
    topCenter = 1,
    topRight = 2,
    middleLeft = 3,
    middleCenter = 4,
    middleRight = 5,
    bottomLeft = 6,
    bottomCenter = 7,
    bottomRight = 8,
    custom = 9
}
