using libmpv.FastJson.Attributes;
using libmpv.FastJson.Enums;
using libmpv.FastJson.Extend;
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace libmpv.FastJson
{
    /// <summary>
    /// Writes null, bools, numbers, strings, dictionaries, arrays and lists, and classes by their
    /// public properties under their JsonProperty names. It owns the output: Dispose flushes and
    /// closes it.
    /// </summary>
    internal class JsonWriter : IJsonWriter
    {
        private readonly TextWriter _output;
        private readonly bool _indented;

        public JsonWriter(TextWriter output, JsonTextFormatting formatting)
        {
            _output = output;
            _indented = formatting == JsonTextFormatting.Indented;
        }

        public void Write(object value) => WriteValue(value, 0);

        private void WriteValue(object value, int depth)
        {
            switch (value)
            {
                case null: _output.Write("null"); break;
                case string text: WriteString(text); break;
                case char c: WriteString(c.ToString()); break;
                case bool b: _output.Write(b ? "true" : "false"); break;
                // "R" keeps every digit, so the text reads back as the same value.
                case double d: _output.Write(d.ToString("R", CultureInfo.InvariantCulture)); break;
                case float f: _output.Write(f.ToString("R", CultureInfo.InvariantCulture)); break;
                case IDictionary dictionary:
                    var first = true;
                    _output.Write('{');
                    foreach (DictionaryEntry entry in dictionary)
                        WriteMember(ref first, Convert.ToString(entry.Key, CultureInfo.InvariantCulture), entry.Value, depth + 1);
                    Close('}', first, depth);
                    break;
                case IEnumerable items:
                    first = true;
                    _output.Write('[');
                    foreach (var item in items)
                    {
                        Separate(ref first, depth + 1);
                        WriteValue(item, depth + 1);
                    }
                    Close(']', first, depth);
                    break;
                default:
                    if (value.GetType().IsPrimitive || value is decimal)
                    {
                        _output.Write(Convert.ToString(value, CultureInfo.InvariantCulture));
                        break;
                    }
                    first = true;
                    _output.Write('{');
                    foreach (var prop in value.GetType().GetProperties(BindingFlagsEx.PublicInstance))
                    {
                        if (!prop.CanRead || prop.GetIndexParameters().Length > 0)
                            continue;
                        WriteMember(ref first, JsonPropertyAttribute.NameOf(prop), prop.GetValue(value, null), depth + 1);
                    }
                    Close('}', first, depth);
                    break;
            }
        }

        private void WriteMember(ref bool first, string name, object value, int depth)
        {
            Separate(ref first, depth);
            WriteString(name);
            _output.Write(_indented ? ": " : ":");
            WriteValue(value, depth);
        }

        private void Separate(ref bool first, int depth)
        {
            if (!first)
                _output.Write(',');
            first = false;
            NewLine(depth);
        }

        private void Close(char bracket, bool empty, int depth)
        {
            if (!empty)
                NewLine(depth);
            _output.Write(bracket);
        }

        private void NewLine(int depth)
        {
            if (!_indented)
                return;
            _output.Write(Environment.NewLine);
            _output.Write(new string(' ', depth * 2));
        }

        private void WriteString(string text)
        {
            _output.Write('"');
            foreach (var c in text)
            {
                switch (c)
                {
                    case '"': _output.Write("\\\""); break;
                    case '\\': _output.Write("\\\\"); break;
                    case '\b': _output.Write("\\b"); break;
                    case '\f': _output.Write("\\f"); break;
                    case '\n': _output.Write("\\n"); break;
                    case '\r': _output.Write("\\r"); break;
                    case '\t': _output.Write("\\t"); break;
                    default:
                        if (c < ' ')
                            _output.Write("\\u" + ((int)c).ToString("x4"));
                        else
                            _output.Write(c);
                        break;
                }
            }
            _output.Write('"');
        }

        public void Dispose()
        {
            _output.Flush();
            _output.Dispose();
        }
    }
}
