/*
 * Turns a JSON array of flat objects into a list of name-to-value dictionaries, the same row shape
 * the data layer returns. DeserializeDictionary walks the array and hands each property value to
 * ToValue, which picks the .NET type. One shared instance, created on first access, serves all
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace SoldeVex.PriveBex.Core.Web
{
    public class ServiceDictionary
    {
        #region variable

        private static ServiceDictionary instance = null;

        public static ServiceDictionary Instance
        {
            get
            {
                if (instance == null)
                    instance = new ServiceDictionary();
                return instance;
            }
        }

        #endregion

        #region deserialize

        /// <summary>
        /// A JSON array of objects as rows; values become String, Int64, Decimal, Boolean or null
        /// (nested objects and arrays stay JSON text).
        /// </summary>
        public IEnumerable<Dictionary<String, Object>> DeserializeDictionary(String json)
        {
            List<Dictionary<String, Object>> rows = new List<Dictionary<String, Object>>();
            // The document is disposed when the block ends, so every value is copied out into .NET
            // objects first. The root must be an array and each element an object; otherwise
            // enumeration throws InvalidOperationException.
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (JsonElement item in document.RootElement.EnumerateArray())
                {
                    Dictionary<String, Object> row = new Dictionary<String, Object>();
                    // A property name repeated within one object keeps its last value, because the
                    // indexer overwrites the earlier one.
                    foreach (JsonProperty property in item.EnumerateObject())
                        row[property.Name] = ToValue(property.Value);
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static Object ToValue(JsonElement value)
        {
            Int64 number;
            switch (value.ValueKind)
            {
                case JsonValueKind.String:
                    return value.GetString();
                case JsonValueKind.Number:
                    // Whole numbers that fit Int64 stay integral, so 42 gives Int64 42, while 4.5
                    // falls through to Decimal 4.5.
                    if (value.TryGetInt64(out number))
                        return number;
                    return value.GetDecimal();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return value.GetBoolean();
                case JsonValueKind.Null:
                    return null;
                default:
                    return value.GetRawText();
            }
        }

        #endregion
    }
}
