/*
 * Maps a keyword to a help page string, with a numeric id.
 */
namespace Dispatch.Models.Help;

public class HelpModel
{
  public string HelpPage { get; set; } = null!;
  public int Id { get; set; }
  public string Keyword { get; set; } = null!;
}
