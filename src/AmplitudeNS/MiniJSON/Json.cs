/*
 * Converts between JSON text and plain .NET objects. Deserialize yields nested Dictionary<string,
 * object>, List<object>, string, int or double, bool and null values, and Serialize writes such
 * graphs back out. Parsing is a recursive descent over one StringReader that each Parser owns and
 * disposes. NextToken looks at the next significant character, and each Parse method consumes its
 * own opening character before looping over tokens. Most malformed structure makes the enclosing
 * object or array come back as null instead of throwing. Serializing walks the value recursively
 * and appends everything to one StringBuilder, which becomes the result at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace AmplitudeNS.MiniJSON
{
    public static partial class Json
    {
        /// <summary>
        /// A null string returns null without creating a parser.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            return Json.Parser.Parse(json);
        }

        /// <summary>
        /// Accepts any object graph; types the serializer does not recognise are written as their
        /// ToString text in quotes.
        /// </summary>
        public static string Serialize(object obj)
        {
            return Json.Serializer.Serialize(obj);
        }

        private sealed partial class Parser : IDisposable
        {
            private const string WORD_BREAK = " \t\n\r{}[],:\"";
            private const string WHITE_SPACE = " \t\n\r";
            /// <summary>
            /// Single forward-only reader over the whole input. Every token and character helper
            /// reads from it, so they must run in the order the grammar is consumed.
            /// </summary>
            private StringReader json;

            private Parser(string jsonString)
            {
                this.json = new StringReader(jsonString);
            }

            /// <summary>
            /// Reads exactly one value from the start of the text and ignores anything after it, so
            /// "1 2" yields 1. The using block disposes the reader on return or on an exception.
            /// </summary>
            public static object Parse(string jsonString)
            {
                using (Json.Parser json = new Json.Parser(jsonString))
                    return json.ParseValue();
            }

            public void Dispose()
            {
                this.json.Dispose();
            }

            private Dictionary<string, object> ParseObject()
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                // Consumes the '{' that NextToken only peeked at.
                this.json.Read();
                while (true)
                {
                    // NextToken has already consumed commas and the closing brace, so those cases
                    // just loop or return. NONE means the input ended or an unrecognised word
                    // appeared, and the whole object becomes null.
                    switch (this.NextToken)
                    {
                        case Json.Parser.TOKEN.NONE:
                            return null;
                        case Json.Parser.TOKEN.COMMA:
                            continue;
                        case Json.Parser.TOKEN.CURLY_CLOSE:
                            return dictionary;
                        default:
                            // Keys go through ParseValue, so a key that is not a quoted string,
                            // such as a number, makes the object null.
                            string key = this.ParseValue() as string;
                            if (key == null)
                                return null;
                            // NextToken only peeks at ':', so the Read below is what skips it.
                            if (this.NextToken != Json.Parser.TOKEN.COLON)
                                return null;
                            this.json.Read();
                            // Indexer assignment lets a repeated key overwrite the earlier value,
                            // e.g. {"a":1,"a":2} gives a = 2.
                            dictionary[key] = this.ParseValue();
                            continue;
                    }
                }
            }

            /// <summary>
            /// Dispatches on a token already obtained from NextToken. For true, false and null the
            /// word has already been consumed, so only the value is returned.
            /// </summary>
            private object ParseByToken(Json.Parser.TOKEN token)
            {
                switch (token)
                {
                    case Json.Parser.TOKEN.CURLY_OPEN:
                        return this.ParseObject();
                    case Json.Parser.TOKEN.SQUARED_OPEN:
                        return this.ParseArray();
                    case Json.Parser.TOKEN.STRING:
                        return this.ParseString();
                    case Json.Parser.TOKEN.NUMBER:
                        return this.ParseNumber();
                    case Json.Parser.TOKEN.TRUE:
                        return true;
                    case Json.Parser.TOKEN.FALSE:
                        return false;
                    case Json.Parser.TOKEN.NULL:
                        return null;
                    // Any other token, including NONE and closing punctuation, yields null just
                    // like the null literal, so callers cannot tell them apart.
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Returns null if input ends or a ':' appears before the closing bracket.
            /// </summary>
            private List<object> ParseArray()
            {
                List<object> objectList = new List<object>();
                this.json.Read();
                bool flag = true;
                while (flag)
                {
                    // The token is kept and handed to ParseByToken instead of being read again.
                    // For bare words NextToken has already consumed the text, so a second call
                    // would read past the value.
                    Json.Parser.TOKEN nextToken = this.NextToken;
                    switch (nextToken)
                    {
                        case Json.Parser.TOKEN.NONE:
                        case Json.Parser.TOKEN.COLON:
                            return null;
                        case Json.Parser.TOKEN.COMMA:
                            continue;
                        case Json.Parser.TOKEN.SQUARED_CLOSE:
                            // NextToken already consumed the ']'; clearing the flag ends the loop
                            // so the list is returned.
                            flag = false;
                            continue;
                        default:
                            objectList.Add(this.ParseByToken(nextToken));
                            continue;
                    }
                }
                return objectList;
            }

            private object ParseValue()
            {
                return this.ParseByToken(this.NextToken);
            }

            /// <summary>
            /// Reads a quoted string and decodes its escapes. If input ends before the closing
            /// quote, the characters read so far are returned instead of failing.
            /// </summary>
            private string ParseString()
            {
                StringBuilder sb = new StringBuilder();
                this.json.Read();
                bool flag = true;
                while (flag)
                {
                    // PeekChar reports end of input as '\0', which stops the loop.
                    if (this.PeekChar == char.MinValue)
                        break;
                    char ch1 = this.NextChar;
                    switch (ch1)
                    {
                        case '"':
                            flag = false;
                            continue;
                        case '\\':
                            // A backslash as the final character ends the string without appending
                            // anything.
                            if (this.PeekChar == char.MinValue)
                            {
                                flag = false;
                                continue;
                            }
                            char ch2 = this.NextChar;
                            switch (ch2)
                            {
                                case '"':
                                case '/':
                                case '\\':
                                    sb.Append(ch2);
                                    continue;
                                case 'b':
                                    sb.Append('\b');
                                    continue;
                                case 'f':
                                    sb.Append('\f');
                                    continue;
                                case 'n':
                                    sb.Append('\n');
                                    continue;
                                case 'r':
                                    sb.Append('\r');
                                    continue;
                                case 't':
                                    sb.Append('\t');
                                    continue;
                                case 'u':
                                    char[] Chars = new char[4];
                                    for (int index = 0; index < 4; ++index)
                                        Chars[index] = this.NextChar;
                                    // The four characters are read as hex, e.g. "0041" becomes 65,
                                    // which is 'A'. Non-hex digits make Convert.ToInt32 throw a
                                    // FormatException out of Deserialize.
                                    sb.Append((char)Convert.ToInt32(new string(Chars), 16));
                                    continue;
                                // An unrecognised escape such as \x drops both the backslash and
                                // the letter.
                                default:
                                    continue;
                            }
                        default:
                            sb.Append(ch1);
                            continue;
                    }
                }
                return sb.ToString();
            }

            /// <summary>
            /// Numbers without '.', 'e' or 'E' that fit in Int32 come back as a boxed int, and
            /// everything else as a double. "42" gives int 42, "3000000000" fails int.TryParse and
            /// becomes double 3E+09, and "1e3" gives 1000.0.
            /// </summary>
            private object ParseNumber()
            {
                string nextWord = this.NextWord;
                int num;
                if (nextWord.IndexOf('.') == -1 && nextWord.IndexOf('E') == -1 && nextWord.IndexOf('e') == -1 && int.TryParse(nextWord, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
                    return num;
                double result;
                // A word double.TryParse rejects, such as a lone "-", leaves result at 0, so the
                // caller gets 0.0 rather than an error.
                double.TryParse(nextWord, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
                return result;
            }

            /// <summary>
            /// Skips spaces, tabs and line breaks so the next peek sees a significant character or
            /// the end of input.
            /// </summary>
            private void EatWhitespace()
            {
                while (" \t\n\r".IndexOf(this.PeekChar) != -1)
                {
                    this.json.Read();
                    if (this.json.Peek() == -1)
                        break;
                }
            }

            /// <summary>
            /// Peeks without consuming and maps end of input (-1) to '\0', so callers compare
            /// against char.MinValue to detect the end.
            /// </summary>
            private char PeekChar
            {
                get
                {
                    int ch = this.json.Peek();
                    if (ch == -1)
                        ch = 0;
                    return (char)ch;
                }
            }

            /// <summary>
            /// Same end-of-input mapping as PeekChar, but advances the reader.
            /// </summary>
            private char NextChar
            {
                get
                {
                    int ch = this.json.Read();
                    if (ch == -1)
                        ch = 0;
                    return (char)ch;
                }
            }

            /// <summary>
            /// Gathers characters up to, but not including, the next whitespace, brace, bracket,
            /// comma, colon or quote. It returns an empty string when the current character is
            /// already one of these.
            /// </summary>
            private string NextWord
            {
                get
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    while (" \t\n\r{}[],:\"".IndexOf(this.PeekChar) == -1)
                    {
                        stringBuilder.Append(this.NextChar);
                        if (this.json.Peek() == -1)
                            break;
                    }
                    return stringBuilder.ToString();
                }
            }

            /// <summary>
            /// Classifies the next token after skipping whitespace. It consumes ',', ']', '}' and
            /// any bare word, but leaves '"', '[', '{', ':' and number text in place for the method
            /// that parses them.
            /// </summary>
            private Json.Parser.TOKEN NextToken
            {
                get
                {
                    this.EatWhitespace();
                    if (this.PeekChar == char.MinValue)
                        return Json.Parser.TOKEN.NONE;
                    switch (this.PeekChar)
                    {
                        case '"':
                            return Json.Parser.TOKEN.STRING;
                        case '+':
                        case '-':
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            return Json.Parser.TOKEN.NUMBER;
                        case ',':
                            this.json.Read();
                            return Json.Parser.TOKEN.COMMA;
                        case ':':
                            return Json.Parser.TOKEN.COLON;
                        case '[':
                            return Json.Parser.TOKEN.SQUARED_OPEN;
                        case ']':
                            this.json.Read();
                            return Json.Parser.TOKEN.SQUARED_CLOSE;
                        case '{':
                            return Json.Parser.TOKEN.CURLY_OPEN;
                        case '}':
                            this.json.Read();
                            return Json.Parser.TOKEN.CURLY_CLOSE;
                        // Bare words are matched case-sensitively, so True or NULL give NONE,
                        // which callers treat as malformed input.
                        default:
                            switch (this.NextWord)
                            {
                                case "false":
                                    return Json.Parser.TOKEN.FALSE;
                                case "true":
                                    return Json.Parser.TOKEN.TRUE;
                                case "null":
                                    return Json.Parser.TOKEN.NULL;
                                default:
                                    return Json.Parser.TOKEN.NONE;
                            }
                    }
                }
            }

            /// <summary>
            /// NONE covers both end of input and any unrecognised bare word.
            /// </summary>
            private enum TOKEN
            {
                NONE,
                CURLY_OPEN,
                CURLY_CLOSE,
                SQUARED_OPEN,
                SQUARED_CLOSE,
                COLON,
                COMMA,
                STRING,
                NUMBER,
                TRUE,
                FALSE,
                NULL,
            }
        }

        private sealed partial class Serializer
        {
            /// <summary>
            /// Each Serialize call creates its own Serializer, so this buffer holds one document
            /// and the recursive calls append to it in order.
            /// </summary>
            private StringBuilder builder = new StringBuilder();

            public static string Serialize(object obj)
            {
                Json.Serializer serializer = new Json.Serializer();
                serializer.SerializeValue(obj);
                return serializer.builder.ToString();
            }

            /// <summary>
            /// Checks run in order: null, string, bool, IList, IDictionary, char, then
            /// SerializeOther for numbers and the ToString fallback. A List&lt;object&gt; from
            /// Deserialize therefore becomes an array and a Dictionary becomes an object.
            /// </summary>
            private void SerializeValue(object value)
            {
                if (value == null)
                {
                    this.builder.Append("null");
                }
                else
                {
                    string str = value as string;
                    if (str != null)
                    {
                        this.SerializeString(str);
                    }
                    else
                    {
                        switch (value)
                        {
                            case bool _:
                                this.builder.Append((bool) value ? "true" : "false");
                                break;
                            case IList anArray:
                                this.SerializeArray(anArray);
                                break;
                            case IDictionary _:
                                this.SerializeObject((IDictionary) value);
                                break;
                            // A char is written as a one-character string, e.g. 'x' becomes "x".
                            case char ch:
                                this.SerializeString(new string(ch, 1));
                                break;
                            default:
                                this.SerializeOther(value);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes a comma before every entry but the first. Keys are converted with ToString,
            /// so an int key 5 is written as "5".
            /// </summary>
            private void SerializeObject(IDictionary obj)
            {
                bool flag = true;
                this.builder.Append('{');
                foreach (object key in (IEnumerable) obj.Keys)
                {
                    if (!flag)
                        this.builder.Append(',');
                    this.SerializeString(key.ToString());
                    this.builder.Append(':');
                    this.SerializeValue(obj[key]);
                    flag = false;
                }
                this.builder.Append('}');
            }

            /// <summary>
            /// Same comma rule as SerializeObject, with each element serialized recursively.
            /// </summary>
            private void SerializeArray(IList anArray)
            {
                this.builder.Append('[');
                bool flag = true;
                foreach (object an in (IEnumerable) anArray)
                {
                    if (!flag)
                        this.builder.Append(',');
                    this.SerializeValue(an);
                    flag = false;
                }
                this.builder.Append(']');
            }

            /// <summary>
            /// Escapes the quote, the backslash and the named control characters; '/' is left as
            /// is.
            /// </summary>
            private void SerializeString(string str)
            {
                this.builder.Append('"');
                foreach (char ch in str.ToCharArray())
                {
                    switch (ch)
                    {
                        case '\b':
                            this.builder.Append("\\b");
                            break;
                        case '\f':
                            this.builder.Append("\\f");
                            break;
                        case '\n':
                            this.builder.Append("\\n");
                            break;
                        case '\r':
                            this.builder.Append("\\r");
                            break;
                        case '\t':
                            this.builder.Append("\\t");
                            break;
                        case '"':
                        case '\\':
                            this.builder.Append('\\');
                            this.builder.Append(ch);
                            break;
                        default:
                            if ((int) ch >= 32 && (int) ch <= 126)
                            {
                                this.builder.Append(ch);
                                break;
                            }
                            this.builder.Append("\\u");
                            this.builder.Append(((int) ch).ToString("x4"));
                            break;
                    }
                }
                this.builder.Append('"');
            }

            /// <summary>
            /// Integer types go out with plain ToString. Float, double and decimal use the
            /// invariant culture so the decimal separator is '.', e.g. 1.5 is never written as 1,5.
            /// Any other type, such as an enum, falls back to its ToString text as a quoted string.
            /// </summary>
            private void SerializeOther(object value)
            {
                if (value is int || value is uint || (value is long || value is sbyte) || (value is byte || value is short || (value is ushort || value is ulong)))
                    this.builder.Append(value.ToString());
                else if (value is float num1)
                    this.builder.Append(num1.ToString(CultureInfo.InvariantCulture));
                else if (value is double num2)
                    this.builder.Append(num2.ToString(CultureInfo.InvariantCulture));
                else if (value is Decimal num3)
                    this.builder.Append(num3.ToString(CultureInfo.InvariantCulture));
                else
                    this.SerializeString(value.ToString());
            }
        }
    }
}
