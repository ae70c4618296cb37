/*
 * Records a table cell's card view and its owner, starting EMPTY.
 */
using UnityEngine;

public class CardTablePlaceUi : MonoBehaviour
{
    public CardUi cardUi;
    public Owner owner = Owner.EMPTY;

    public enum Owner
    {
        PLAYER,
        COMPANION,
        EMPTY
    }
}
