/*
 * Reads typed values out of a parsed JSON tree by field name and turns typed values back into JSON
 * nodes. Most getters treat an absent field or a JSON null as missing and return a default (null,
 * false, zero or Guid.Empty). A number may arrive as a JSON number or as a string, and the private
 * Number helper picks the parse path for either. format dispatches on the runtime type and
 * recurses into sequences, so RequestBase and the models can write nested values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace ApiBase.Helpers
{
    /// <summary>
    /// Reads and writes the service's JSON values: enums travel as numbers, dates as ISO 8601
    /// strings and Guids as strings. A field that is absent or null counts as missing.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// A null json counts as having no fields here, while the getters below call GetField on
        /// json directly.
        /// </summary>
        public static bool HasField(JSONObject json, string name)
        {
            JSONObject field = json == null ? null : json.GetField(name);
            return field != null && field.type != JSONObject.Type.NULL;
        }

        public static string GetString(JSONObject json, string name)
        {
            JSONObject field = json.GetField(name);
            if (field == null || field.type == JSONObject.Type.NULL)
                return null;
            // A string field comes back without its quotes; any other kind comes back as its
            // printed JSON, so a number 5 gives "5".
            return field.type == JSONObject.Type.STRING ? field.str : field.Print();
        }

        public static bool GetBool(JSONObject json, string name)
        {
            JSONObject field = json.GetField(name);
            return field != null && (field.type == JSONObject.Type.STRING ? bool.Parse(field.str) : field.b);
        }

        public static long GetLong(JSONObject json, string name)
        {
            // An integer-flagged number keeps its exact long value; a floating one is truncated
            // toward zero by the cast, so 3.9 gives 3.
            return Number(json.GetField(name), f => f.useInt ? f.i : (long)f.n, long.Parse);
        }

        public static int GetInt(JSONObject json, string name)
        {
            return (int)GetLong(json, name);
        }

        public static double GetDouble(JSONObject json, string name)
        {
            return Number(json.GetField(name), f => f.useInt ? f.i : f.n,
                s => double.Parse(s, CultureInfo.InvariantCulture));
        }

        public static float GetFloat(JSONObject json, string name)
        {
            return (float)GetDouble(json, name);
        }

        public static Guid GetGuid(JSONObject json, string name)
        {
            string value = GetString(json, name);
            return value == null ? Guid.Empty : Guid.Parse(value);
        }

        public static DateTimeOffset GetDateTimeOffset(JSONObject json, string name)
        {
            // The field must be present: for an absent field GetString returns null, and
            // DateTimeOffset.Parse throws on it.
            return DateTimeOffset.Parse(GetString(json, name), CultureInfo.InvariantCulture);
        }

        public static List<long> GetLongList(JSONObject json, string name)
        {
            List<long> values = new List<long>();
            JSONObject field = json.GetField(name);
            // An absent field gives an empty list; each element follows GetLong's rules, so a JSON
            // null element becomes 0.
            if (field != null)
                foreach (JSONObject item in field.list)
                    values.Add(Number(item, f => f.useInt ? f.i : (long)f.n, long.Parse));
            return values;
        }

        static T Number<T>(JSONObject field, Func<JSONObject, T> fromNumber, Func<string, T> fromString)
        {
            if (field == null || field.type == JSONObject.Type.NULL)
                return default(T);
            return field.type == JSONObject.Type.STRING ? fromString(field.str) : fromNumber(field);
        }

        /// <summary>
        /// Turns a value into its JSON form: strings, numbers, booleans, enums (as numbers),
        /// Guids, dates, lists and models.
        /// </summary>
        public static JSONObject format<T>(T value)
        {
            // Cases are tried top to bottom: Enum must come before default so that an enum is
            // written as its number, and string before IEnumerable so that text is not written as
            // an array of characters.
            switch ((object)value)
            {
                case null: return new JSONObject();
                case JSONObject json: return json;
                case string text: return JSONObject.StringObject(text);
                case bool flag: return JSONObject.Create(flag);
                // Convert.ToInt64 yields the enum's underlying number, so PlatformType.UnityPlayer
                // is written as 4.
                case Enum item: return JSONObject.Create(Convert.ToInt64(item, CultureInfo.InvariantCulture));
                case int or long or short or byte or uint: return JSONObject.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                case float or double or decimal: return JSONObject.Create(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case Guid guid: return JSONObject.StringObject(guid.ToString("D"));
                case DateTimeOffset date: return JSONObject.StringObject(date.ToString("o", CultureInfo.InvariantCulture));
                case DateTime date: return JSONObject.StringObject(date.ToString("o", CultureInfo.InvariantCulture));
                case Base.ModelBase model: return model.ToJson();
                // Each element is boxed and formatted by recursion, so a List<long> becomes an
                // array of numbers and nested lists or models work too.
                case IEnumerable items:
                    JSONObject array = new JSONObject(JSONObject.Type.ARRAY);
                    foreach (object item in items)
                        array.Add(format<object>(item));
                    return array;
                default: return JSONObject.StringObject(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
    }
}
