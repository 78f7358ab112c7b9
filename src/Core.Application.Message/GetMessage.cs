/*
 * Builds a SolreraMessage from the SMESSAGE table. Get is GetMessageWithParam without parameters;
 * that method looks the code up through Read, falls back to EN, then copies the row's text and
 * type and fills in placeholders. Read opens a new database each call and takes the first matching
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SoldeVex.PriveBex.Data.Access;

namespace SoldeVex.PriveBex.Core.Application.Message
{
    public static class GetMessage
    {
        #region variable

        private const String DefaultLangId = "EN";

        // These codes take their parameters separated by ',' instead of '$'.
        private static readonly String[] CommaCodes = { "UP0001", "UP0002", "MD0006", "MD0007" };

        #endregion

        #region message

        public static SolreraMessage Get(String code, String langId)
        {
            return GetMessageWithParam(code, langId, null);
        }

        /// <summary>
        /// Reads the SMESSAGE row of the code in the language (or in EN when the language has none)
        /// and puts the parameters into {0}, {1}, … An unknown code gives a message whose text is the code.
        /// </summary>
        public static SolreraMessage GetMessageWithParam(String code, String langId, String param)
        {
            // These defaults are what the caller gets when no row is found in either language.
            SolreraMessage message = new SolreraMessage() { id = code, text = code, type = MessageType.Succeed };
            // A null or empty langId is looked up directly in EN.
            Dictionary<String, Object> row = Read(code, String.IsNullOrEmpty(langId) ? DefaultLangId : langId);
            if (row == null && langId != DefaultLangId)
                row = Read(code, DefaultLangId);
            if (row == null)
                return message;

            message.text = row["MessageText"].ToString();
            MessageType type;
            // Case-insensitive parse. A type that does not parse leaves the message as Succeed.
            if (Enum.TryParse(row["MessageType"].ToString(), true, out type))
                message.type = type;

            if (param != null)
            {
                Char separator = CommaCodes.Contains(code) ? ',' : '$';
                String[] values = param.Split(separator);
                // Example: text "{0} of {1}" with param "3$5" gives "3 of 5". Placeholders with no
                // value stay as they are, and values with no placeholder are dropped.
                for (Int32 i = 0; i < values.Length; i++)
                    message.text = message.text.Replace("{" + i + "}", values[i]);
            }
            return message;
        }

        private static Dictionary<String, Object> Read(String code, String langId)
        {
            List<WhereClause> whereClauses = new List<WhereClause>();
            whereClauses.Add(new WhereClause() { FieldName = "MessageId", Operator = WhereClauseOperator.Equal, TargetValue = code });
            whereClauses.Add(new WhereClause() { FieldName = "LangId", Operator = WhereClauseOperator.Equal, TargetValue = langId });
            // Returns null when no row matches.
            return DatabaseFactory.Create().GetData("SMESSAGE", whereClauses).FirstOrDefault();
        }

        #endregion
    }
}
