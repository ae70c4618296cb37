/*
 * Serializable record of one spell's id and its cooldown and active timer state.
 */
using System;

[Serializable]
public class SpellSaveData {
    public int id;
    public bool isOnCooldown;
    public bool isActive;
    public DateTime lastActivatedDateTime;
}
