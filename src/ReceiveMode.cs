/*
 * Names the five formats in which received bytes are shown.
 */
namespace YYTools
{
    public enum ReceiveMode
    {
        Character = 0,
        Hex = 1,
        Decimal = 2,
        Octal = 3,
        Binary = 4,
    }
}
