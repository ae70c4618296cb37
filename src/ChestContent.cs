using System;

/// <summary>
/// One reward line in a chest. The Type values are saved as ints and Enum.GetValues builds the
/// tray pool from them, so their order must not change.
/// </summary>
[Serializable]
public class ChestContent {
    public enum Type {
        GOLD,
        ITEM,
        RUNE,
        GEM,
        KEY_FRAGMENT,
        CARD_TOKEN
    }

    public Type type;
    public double amount;
    public Item item;
}
