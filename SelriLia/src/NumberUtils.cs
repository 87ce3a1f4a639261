/*
 * Turns an enum value into an int through its hash code.
 */
using System;

namespace SelriLia;

internal class NumberUtils
{
    public static int EnumToInt(System.Enum e)
    {
        return e.GetHashCode();
    }
}
