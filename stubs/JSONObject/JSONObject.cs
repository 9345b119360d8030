// Replacement for the JSONObject class that the models use (outside code that no registry serves):
// a JSON tree with only the members the project calls. Parsing is handed to LitJson; printing
// gives valid JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LitJson;

/// <summary>
/// Holds a JSON value as a tree: objects keep names in keys and values at the same index in list,
/// arrays use list alone, and numbers keep both a double and a long, with useInt choosing which one
/// prints. The string constructor leaves a null or empty text as a NULL object; otherwise LitJson
/// parses it and Fill copies its data recursively. Add turns a non-object into an array. AddField
/// forces an object and appends even duplicate names, and GetField then returns the first match.
/// Write prints integers as they are, other numbers in round-trip form, and non-finite numbers as
/// null.
/// </summary>
public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.NULL;
    public List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();
    public string str;
    public double n;
    public long i;
    public bool useInt;
    public bool b;

    public JSONObject() { }

    public JSONObject(Type t)
    {
        type = t;
    }

    public JSONObject(string json, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
    {
        if (string.IsNullOrEmpty(json))
            return;
        JsonReader reader = new JsonReader(json);
        reader.AllowComments = !strict;
        reader.AllowSingleQuotedStrings = !strict;
        Fill(JsonMapper.ToObject(reader));
    }

    public static JSONObject StringObject(string value)
    {
        return value == null ? new JSONObject() : new JSONObject(Type.STRING) { str = value };
    }

    public static JSONObject Create(long value)
    {
        return new JSONObject(Type.NUMBER) { n = value, i = value, useInt = true };
    }

    public static JSONObject Create(double value)
    {
        return new JSONObject(Type.NUMBER) { n = value, i = (long)value };
    }

    public static JSONObject Create(bool value)
    {
        return new JSONObject(Type.BOOL) { b = value };
    }

    void Fill(JsonData data)
    {
        if (data == null)
            return;
        switch (data.GetJsonType())
        {
            case JsonType.Object:
                type = Type.OBJECT;
                foreach (string key in data.Keys)
                {
                    JSONObject child = new JSONObject();
                    child.Fill(data[key]);
                    keys.Add(key);
                    list.Add(child);
                }
                break;
            case JsonType.Array:
                type = Type.ARRAY;
                for (int k = 0; k < data.Count; k++)
                {
                    JSONObject child = new JSONObject();
                    child.Fill(data[k]);
                    list.Add(child);
                }
                break;
            case JsonType.String: type = Type.STRING; str = (string)data; break;
            case JsonType.Boolean: type = Type.BOOL; b = (bool)data; break;
            case JsonType.Int: type = Type.NUMBER; i = (int)data; n = i; useInt = true; break;
            case JsonType.Long: type = Type.NUMBER; i = (long)data; n = i; useInt = true; break;
            case JsonType.Double: type = Type.NUMBER; n = (double)data; i = (long)n; break;
        }
    }

    public int Count { get { return list.Count; } }

    /// <summary>Appends to an array; a NULL object becomes an array.</summary>
    public void Add(JSONObject obj)
    {
        if (type != Type.OBJECT)
            type = Type.ARRAY;
        list.Add(obj ?? new JSONObject());
    }

    public void Add(float value) { Add(Create((double)value)); }

    public void AddField(string name, JSONObject obj)
    {
        type = Type.OBJECT;
        keys.Add(name);
        list.Add(obj ?? new JSONObject());
    }

    public void AddField(string name, string value) { AddField(name, StringObject(value)); }
    public void AddField(string name, bool value) { AddField(name, Create(value)); }
    public void AddField(string name, int value) { AddField(name, Create((long)value)); }
    public void AddField(string name, long value) { AddField(name, Create(value)); }
    public void AddField(string name, float value) { AddField(name, Create((double)value)); }
    public void AddField(string name, double value) { AddField(name, Create(value)); }

    public bool HasField(string name)
    {
        return type == Type.OBJECT && keys.Contains(name);
    }

    public JSONObject GetField(string name)
    {
        int index = type == Type.OBJECT ? keys.IndexOf(name) : -1;
        return index < 0 ? null : list[index];
    }

    public string Print()
    {
        StringBuilder builder = new StringBuilder();
        Write(builder);
        return builder.ToString();
    }

    public override string ToString()
    {
        return Print();
    }

    void Write(StringBuilder builder)
    {
        switch (type)
        {
            case Type.STRING: WriteString(builder, str); break;
            case Type.BOOL: builder.Append(b ? "true" : "false"); break;
            case Type.NUMBER:
                builder.Append(useInt ? i.ToString(CultureInfo.InvariantCulture)
                    : double.IsFinite(n) ? n.ToString("R", CultureInfo.InvariantCulture) : "null");
                break;
            case Type.ARRAY:
            case Type.OBJECT:
                bool isObject = type == Type.OBJECT;
                builder.Append(isObject ? '{' : '[');
                for (int k = 0; k < list.Count; k++)
                {
                    if (k > 0)
                        builder.Append(',');
                    if (isObject)
                    {
                        WriteString(builder, keys[k]);
                        builder.Append(':');
                    }
                    list[k].Write(builder);
                }
                builder.Append(isObject ? '}' : ']');
                break;
            default: builder.Append("null"); break;
        }
    }

    static void WriteString(StringBuilder builder, string value)
    {
        builder.Append('"');
        foreach (char c in value)
        {
            switch (c)
            {
                case '"': builder.Append("\\\""); break;
                case '\\': builder.Append("\\\\"); break;
                case '\n': builder.Append("\\n"); break;
                case '\r': builder.Append("\\r"); break;
                case '\t': builder.Append("\\t"); break;
                default:
                    if (c < ' ')
                        builder.Append("\\u").Append(((int)c).ToString("x4"));
                    else
                        builder.Append(c);
                    break;
            }
        }
        builder.Append('"');
    }
}
