/*
 * Color grades starting at White = 1, so Green is 2, Blue 3 and Orange 4.
 */
namespace GameTool
{
    public enum COLOR_ENUM
    {
        White = 1,
        Green,
        Blue,
        Orange
    }
}
