namespace Common.Extensions;

public static class StringExtensions
{
    public static string PadWithLeadingZeros(this string str, int len)
    {
        if (str == null)
        {
            return str;
        }

        int num = len - str.Length;

        for (int i = 0; i < num; i++)
        {
            str = str.Insert(0, "0");
        }

        return str;
    }

    public static string ToLastTwoChars(this string str)
    {
        if (str == null || str.Length <= 2)
        {
            return str;
        }

        string str2 = str;
        int length = str2.Length;
        int num = length - 2;
        return str2.Substring(num, length - num);
    }
}
