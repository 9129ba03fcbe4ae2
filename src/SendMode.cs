/*
 * Names the two formats used when converting text for sending.
 */
namespace YYTools
{
    public enum SendMode
    {
        Character = 0,
        Hex = 1,
    }
}
