/*
 * Tag values start at 1, so zero, the default, names no tag.
 */
namespace UTNotifications
{
    public enum JSONBinaryTag : int
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7
    }
}
