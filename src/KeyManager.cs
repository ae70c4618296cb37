/// <summary>
/// Makes keys. Chests are opened with COMMON keys only.
/// </summary>
public class KeyManager {
    public enum KeyRarity {
        COMMON,
        RARE,
        EPIC,
        LEGENDARY
    }

    public Key GenerateKey(KeyRarity _rarity) {
        Key key = new Key();
        key.keyRarity = _rarity;
        return key;
    }
}
