/*
 * Pairs a month name with an ordinal; nothing here checks that the two agree.
 */
namespace Common.Classes;

public class Month
{
    public string Name { get; set; }
    public int Ordinal { get; set; }
}
