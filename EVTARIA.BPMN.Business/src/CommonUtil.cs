/*
 * Finds the first record in an array whose "FieldName" entry exactly matches the given name, using
 * case-sensitive ordinal comparison, and returns its "Value" as a string, decimal, DateTime or
 * int. Each element must be a Dictionary<string, object> holding both keys; otherwise the cast or
 * the key lookup throws.
 */
using System;
using System.Collections.Generic;

namespace EVTARIA.BPMN.Business
{
    public static class CommonUtil
    {
        public static string GetFieldValue(object[] values, string fieldName)
        {
            for (int i = 0; i < values.Length; i++)
            {
                Dictionary<string, object> objItem = (Dictionary<string, object>)values[i];
                if (objItem["FieldName"].ToString() == fieldName)
                {
                    return objItem["Value"].ToString();
                }
            }
            // No match returns string.Empty, so a missing field looks the same as a field whose
            // value is empty.
            return string.Empty;
        }

        public static decimal? GetFieldDecimalValue(object[] values, string fieldName)
        {
            for (int i = 0; i < values.Length; i++)
            {
                Dictionary<string, object> objItem = (Dictionary<string, object>)values[i];
                decimal d;
                // A match whose value fails to parse is skipped and the scan goes on, so
                // [{A,"x"},{A,"2.5"}] gives 2.5.
                if (objItem["FieldName"].ToString() == fieldName
                    && decimal.TryParse(objItem["Value"].ToString(), out d))
                {
                    return d;
                }
            }
            return null;
        }

        public static DateTime? GetFieldDateTimeValue(object[] values, string fieldName)
        {
            for (int i = 0; i < values.Length; i++)
            {
                Dictionary<string, object> objItem = (Dictionary<string, object>)values[i];
                if (objItem["FieldName"].ToString() == fieldName)
                {
                    string s = objItem["Value"].ToString();
                    // An empty value falls through to later records. A non-empty value that is not
                    // a date throws FormatException.
                    if (s.Length > 0)
                        return DateTime.Parse(s);
                }
            }
            return null;
        }

        public static int? GetFieldIntValue(object[] values, string fieldName)
        {
            for (int i = 0; i < values.Length; i++)
            {
                Dictionary<string, object> objItem = (Dictionary<string, object>)values[i];
                if (objItem["FieldName"].ToString() == fieldName)
                {
                    string s = objItem["Value"].ToString();
                    if (s.Length > 0)
                        return int.Parse(s);
                }
            }
            return null;
        }
    }
}
