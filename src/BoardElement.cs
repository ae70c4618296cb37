/// <summary>
/// Holds a card and who occupies the board slot. A new slot starts as EMPTY.
/// </summary>
public class BoardElement
{
    public enum Owner
    {
        PLAYER,
        COMPANION,
        EMPTY,
    }
    public Card card;
    public Owner owner = Owner.EMPTY;
}
