/*
 * String helpers that left-pad with zeros or keep the last two characters.
 */
namespace Common.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Prepends zeros until the length reaches len, so "42" with 5 gives "00042". A null string, or
    /// one already len characters or longer, comes back unchanged.
    /// </summary>
    public static string PadWithLeadingZeros(this string str, int len)
    {
        if (str == null)
        {
            return str;
        }

        int missingZeros = len - str.Length;

        for (int i = 0; i < missingZeros; i++)
        {
            str = str.Insert(0, "0");
        }

        return str;
    }

    /// <summary>
    /// A null string or one of up to two characters comes back as given, and "2024" gives "24".
    /// </summary>
    public static string ToLastTwoChars(this string str)
    {
        if (str == null || str.Length <= 2)
        {
            return str;
        }

        return str.Substring(str.Length - 2);
    }
}
