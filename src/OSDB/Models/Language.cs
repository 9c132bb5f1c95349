/*
 * Plain data holder for one subtitle language: its ID, name and ISO639 value.
 */
namespace libmpv.OSDB.Models
{
  public class Language
  {
    public string SubLanguageID { get; set; }
    public string LanguageName { get; set; }
    public string ISO639 { get; set; }
  }
}
