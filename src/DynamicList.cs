/*
 * Serializes a list of dynamic rows, each an ExpandoObject, to a JSON array of objects in which
 * every value is written as a string and byte arrays are written as 0x-prefixed hex.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TData
{
    public class DynamicList : List<dynamic>
    {
        public string ToJson()
        {
            // An empty list yields an empty string, not [].
            if (this.Count == 0)
            {
                return "";
            }

            var result = new StringBuilder();

            result.Append("[");
            foreach (var item in this)
            {

                var rowJson = new StringBuilder();

                rowJson.Append("{");

                // Each item must be an ExpandoObject; any other type makes this dynamic conversion
                // throw at run time.
                ExpandoObject asDict = item;
                var asList = asDict.ToList();

                foreach (var pair in asList)
                {
                    // Only an exact byte[] takes the hex path; a null value goes to Escape and
                    // becomes an empty string.
                    if (pair.Value != null && pair.Value.GetType() == typeof(byte[]))
                    {
                        var val = pair.Value as byte[];
                        rowJson.AppendFormat("\"{0}\":\"{1}\",", Escape(pair.Key), FormatBytes(val));
                    }
                    else { 
                        rowJson.AppendFormat("\"{0}\":\"{1}\",", Escape(pair.Key), Escape(pair.Value));
                    }
                }
                // Drops the trailing comma after the last member, if any, and closes the row.
                result.Append(Regex.Replace(rowJson.ToString(), ",$", "") + "},");
            }
            // Swapping the final comma for ] closes the array; e.g. one row {Id=5} gives
            // [{"Id":"5"}].
            return Regex.Replace(result.ToString(), ",$", "]");
        }

        /// <summary>
        /// Writes a value as it would be formatted, escaping the quote, backslash and control
        /// characters that a JSON string cannot hold as they are.
        /// </summary>
        private static string Escape(object value)
        {
            var result = new StringBuilder();
            // Formatting through "{0}" turns null into an empty string.
            foreach (var c in string.Format("{0}", value))
            {
                if (c == '"' || c == '\\') result.Append('\\').Append(c);
                else if (c < ' ') result.AppendFormat("\\u{0:x4}", (int)c);
                else result.Append(c);
            }

            return result.ToString();
        }

        private string FormatBytes(byte[] val)
        {
            if (val == null) return string.Empty;

            var result = new StringBuilder();
            result.Append("0x");
            // E.g. bytes 0A FF give "0A-FF", so the result is 0x0AFF; an empty array gives just
            // 0x.
            result.Append(BitConverter.ToString(val).Replace("-", ""));

            return result.ToString();
        }
    }
}
