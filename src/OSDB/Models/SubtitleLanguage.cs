/*
 * Pairs a language code with its display name; ToString returns the name, so formatting the object
 * shows it.
 */
namespace libmpv.OSDB.Models
{
  public class SubtitleLanguage
  {
    public string Code { get; set; }
    public string Language { get; set; }
    public SubtitleLanguage(string code, string language)
    {
      this.Code = code;
      this.Language = language;
    }
    public override string ToString()
        => this.Language;
  }
}
