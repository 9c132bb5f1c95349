/*
 * Fixed table of the subtitle languages known to this code, shared through one static list. Each
 * entry passes an English display name, then a three-letter code, then a two-letter code, so
 * English is built from English, eng and en. Most codes have the ISO 639 shape, with bibliographic
 * three-letter forms such as fre for French and ger for German. Regional variants, such as
 * Portuguese (BR) with pob and pb or Spanish (LA) with spl and ea, use codes that are not ISO
 * codes. Callers that map between a name and its codes should search this table rather than assume
 * a standard mapping.
 */
using System.Collections.Generic;
using libmpv.OpenSubtitlesApi.Models;

namespace libmpv.OpenSubtitlesApi.Helper
{
    /// <summary>
    /// The class holds no instance state, so creating an instance gives no access to anything
    /// beyond the static list.
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// Entries are in ordinal alphabetical order of their English names, and no three-letter or
        /// two-letter code appears twice. A lookup by either code therefore finds at most one
        /// entry. readonly fixes only the field's reference: the List itself can still be modified,
        /// and any added, removed or reordered entry is seen by all code that reads this field.
        /// Keep the name, long code, short code argument order when adding entries, and keep both
        /// codes unique.
        /// </summary>
        public static readonly List<SubtitleLanguage> AllLanguages = new List<SubtitleLanguage>
        {
            new SubtitleLanguage("Abkhazian", "abk", "ab"),
            new SubtitleLanguage("Afrikaans", "afr", "af"),
            new SubtitleLanguage("Albanian", "alb", "sq"),
            new SubtitleLanguage("Arabic", "ara", "ar"),
            new SubtitleLanguage("Aragonese", "arg", "an"),
            new SubtitleLanguage("Armenian", "arm", "hy"),
            new SubtitleLanguage("Assamese", "asm", "as"),
            new SubtitleLanguage("Asturian", "ast", "at"),
            new SubtitleLanguage("Azerbaijani", "aze", "az"),
            new SubtitleLanguage("Basque", "baq", "eu"),
            new SubtitleLanguage("Belarusian", "bel", "be"),
            new SubtitleLanguage("Bengali", "ben", "bn"),
            new SubtitleLanguage("Bosnian", "bos", "bs"),
            new SubtitleLanguage("Breton", "bre", "br"),
            new SubtitleLanguage("Bulgarian", "bul", "bg"),
            new SubtitleLanguage("Burmese", "bur", "my"),
            new SubtitleLanguage("Catalan", "cat", "ca"),
            new SubtitleLanguage("Chinese (simplified)", "chi", "zh"),
            new SubtitleLanguage("Chinese (traditional)", "zht", "zt"),
            new SubtitleLanguage("Chinese bilingual", "zhe", "ze"),
            new SubtitleLanguage("Croatian", "hrv", "hr"),
            new SubtitleLanguage("Czech", "cze", "cs"),
            new SubtitleLanguage("Danish", "dan", "da"),
            new SubtitleLanguage("Dari", "prs", "pr"),
            new SubtitleLanguage("Dutch", "dut", "nl"),
            new SubtitleLanguage("English", "eng", "en"),
            new SubtitleLanguage("Esperanto", "epo", "eo"),
            new SubtitleLanguage("Estonian", "est", "et"),
            new SubtitleLanguage("Extremaduran", "ext", "ex"),
            new SubtitleLanguage("Finnish", "fin", "fi"),
            new SubtitleLanguage("French", "fre", "fr"),
            new SubtitleLanguage("Gaelic", "gla", "gd"),
            new SubtitleLanguage("Galician", "glg", "gl"),
            new SubtitleLanguage("Georgian", "geo", "ka"),
            new SubtitleLanguage("German", "ger", "de"),
            new SubtitleLanguage("Greek", "ell", "el"),
            new SubtitleLanguage("Hebrew", "heb", "he"),
            new SubtitleLanguage("Hindi", "hin", "hi"),
            new SubtitleLanguage("Hungarian", "hun", "hu"),
            new SubtitleLanguage("Icelandic", "ice", "is"),
            new SubtitleLanguage("Igbo", "ibo", "ig"),
            new SubtitleLanguage("Indonesian", "ind", "id"),
            new SubtitleLanguage("Interlingua", "ina", "ia"),
            new SubtitleLanguage("Irish", "gle", "ga"),
            new SubtitleLanguage("Italian", "ita", "it"),
            new SubtitleLanguage("Japanese", "jpn", "ja"),
            new SubtitleLanguage("Kannada", "kan", "kn"),
            new SubtitleLanguage("Kazakh", "kaz", "kk"),
            new SubtitleLanguage("Khmer", "khm", "km"),
            new SubtitleLanguage("Korean", "kor", "ko"),
            new SubtitleLanguage("Kurdish", "kur", "ku"),
            new SubtitleLanguage("Latvian", "lav", "lv"),
            new SubtitleLanguage("Lithuanian", "lit", "lt"),
            new SubtitleLanguage("Luxembourgish", "ltz", "lb"),
            new SubtitleLanguage("Macedonian", "mac", "mk"),
            new SubtitleLanguage("Malay", "may", "ms"),
            new SubtitleLanguage("Malayalam", "mal", "ml"),
            new SubtitleLanguage("Manipuri", "mni", "ma"),
            new SubtitleLanguage("Marathi", "mar", "mr"),
            new SubtitleLanguage("Mongolian", "mon", "mn"),
            new SubtitleLanguage("Montenegrin", "mne", "me"),
            new SubtitleLanguage("Navajo", "nav", "nv"),
            new SubtitleLanguage("Nepali", "nep", "ne"),
            new SubtitleLanguage("Northern Sami", "sme", "se"),
            new SubtitleLanguage("Norwegian", "nor", "no"),
            new SubtitleLanguage("Occitan", "oci", "oc"),
            new SubtitleLanguage("Odia", "ori", "or"),
            new SubtitleLanguage("Persian", "per", "fa"),
            new SubtitleLanguage("Polish", "pol", "pl"),
            new SubtitleLanguage("Portuguese", "por", "pt"),
            new SubtitleLanguage("Portuguese (BR)", "pob", "pb"),
            new SubtitleLanguage("Portuguese (MZ)", "pom", "pm"),
            new SubtitleLanguage("Pushto", "pus", "ps"),
            new SubtitleLanguage("Romanian", "rum", "ro"),
            new SubtitleLanguage("Russian", "rus", "ru"),
            new SubtitleLanguage("Santali", "sat", "sx"),
            new SubtitleLanguage("Serbian", "scc", "sr"),
            new SubtitleLanguage("Sindhi", "snd", "sd"),
            new SubtitleLanguage("Sinhalese", "sin", "si"),
            new SubtitleLanguage("Slovak", "slo", "sk"),
            new SubtitleLanguage("Slovenian", "slv", "sl"),
            new SubtitleLanguage("Somali", "som", "so"),
            new SubtitleLanguage("Spanish", "spa", "es"),
            new SubtitleLanguage("Spanish (EU)", "spn", "sp"),
            new SubtitleLanguage("Spanish (LA)", "spl", "ea"),
            new SubtitleLanguage("Swahili", "swa", "sw"),
            new SubtitleLanguage("Swedish", "swe", "sv"),
            new SubtitleLanguage("Syriac", "syr", "sy"),
            new SubtitleLanguage("Tagalog", "tgl", "tl"),
            new SubtitleLanguage("Tamil", "tam", "ta"),
            new SubtitleLanguage("Tatar", "tat", "tt"),
            new SubtitleLanguage("Telugu", "tel", "te"),
            new SubtitleLanguage("Thai", "tha", "th"),
            new SubtitleLanguage("Toki Pona", "tok", "tp"),
            new SubtitleLanguage("Turkish", "tur", "tr"),
            new SubtitleLanguage("Turkmen", "tuk", "tk"),
            new SubtitleLanguage("Ukrainian", "ukr", "uk"),
            new SubtitleLanguage("Urdu", "urd", "ur"),
            new SubtitleLanguage("Vietnamese", "vie", "vi"),
            new SubtitleLanguage("Welsh", "wel", "cy")
        };
    }
}
