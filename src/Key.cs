using System;

/// <summary>
/// A key that opens a chest. Saved in SaveData.droppedKeys; a key made with new Key() is COMMON.
/// </summary>
[Serializable]
public class Key {
    public KeyManager.KeyRarity keyRarity;
}
