/*
 * Converts JSON text from a string or stream into an object of a requested type, and writes
 * objects as JSON to a string, stream or text writer. Every overload ends in a single reader or
 * writer call inside a using block, and formatting defaults to none.
 */
using libmpv.Extensions;
using libmpv.FastJson.Enums;
using System;
using System.IO;
using System.Text;

namespace libmpv.FastJson
{
    public static class JsonConvert
    {
        public static T Deserialize<T>(Stream input)
        {
            string text;

            // A byte order mark in the input overrides the UTF-8 default, and because leaveOpen is
            // false, disposing this reader also closes the caller's stream.
            using (StreamReader reader = new StreamReader(input, StringExtensions.Utf8, true, 8192, false))
            {
                text = reader.ReadToEnd();
                // Text that IsNotEmpty rejects skips parsing and yields default(T), such as null
                // for a class or 0 for int.
                return text.IsNotEmpty() ? Deserialize<T>(text) : default(T);
            }
        }

        public static T Deserialize<T>(string input)
        {
            using (IJsonReader reader = new JsonReader())
            {
                return (T)reader.Read(input, typeof(T));
            }
        }

        public static object Deserialize(string input, Type type)
        {
            using (IJsonReader reader = new JsonReader())
            {
                return reader.Read(input, type);
            }
        }

        public static string Serialize(object obj)
        {
            return Serialize(obj, JsonTextFormatting.None);
        }

        public static string Serialize(object obj, JsonTextFormatting formatting)
        {
            using (StringWriter writer = new StringWriter(new StringBuilder(8192)))
            {
                Serialize(writer, obj, formatting);

                return writer.ToString();
            }
        }

        public static void Serialize(Stream output, object value)
        {
            Serialize(output, value, JsonTextFormatting.None);
        }

        public static void Serialize(Stream output, object value, JsonTextFormatting formatting)
        {
            // Output is UTF-8 without a byte order mark, and this StreamWriter is passed on rather
            // than disposed here.
            Serialize(new StreamWriter(output, StringExtensions.Utf8NoBom, 8192, false), value, formatting);
        }

        public static void Serialize(TextWriter output, object obj)
        {
            Serialize(output, obj, JsonTextFormatting.None);
        }

        public static void Serialize(TextWriter output, object obj, JsonTextFormatting formatting)
        {
            using (IJsonWriter writer = new JsonWriter(output, formatting))
            {
                writer.Write(obj);
            }
        }
    }
}
