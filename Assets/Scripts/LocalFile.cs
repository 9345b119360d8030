using System.Collections.Generic;
using System;

using ApiBase.Helpers;
using UnityEngine;

using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

/// <summary>
/// Represents a local file
/// </summary>
[Serializable]
public class LocalFile
{
    /// <summary>
    /// JSON keys; FromJson and ToJson must use the same names to round-trip.
    /// </summary>
    private const string FIELD_LOCALPATH = "localpath";

    private const string FIELD_SIZE = "size";

    private const string FIELD_LASTMODIFIED = "lastmodified";

    private const string FIELD_DELETEDATE = "deletedate";

    private const string FIELD_URL = "url";

    private const string FIELD_FILE_TYPE = "filetype";

    public LocalFile()
    {
    }

    /// <summary>
    /// Missing fields keep their defaults, because FromJson only sets the keys that are present.
    /// </summary>
    public LocalFile(JSONObject json)
    {
        FromJson(json);
    }

    /// <summary>
    /// Gets or sets the local path.
    /// </summary>
    /// <value>
    /// The local path.
    /// </value>
    public String LocalPath { get; set; }

    /// <summary>
    /// Gets or sets the size.
    /// </summary>
    /// <value>
    /// The size.
    /// </value>
    public int Size { get; set; }

    /// <summary>
    /// Gets or sets the last modified.
    /// </summary>
    /// <value>
    /// The last modified.
    /// </value>
    public long LastModified { get; set; }

    /// <summary>
    /// Read and written as a JSON number, unlike LastModified.
    /// </summary>
    public long DeleteDate { get; set; }

    /// <summary>
    /// Gets or sets the URL.
    /// </summary>
    /// <value>
    /// The URL.
    /// </value>
    public String Url { get; set; }

    /// <summary>
    /// Stored in JSON as its integer value.
    /// </summary>
    public MediaContentType FileType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is dirty.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsDirty { get; set; }

    /// <summary>
    /// Maps this instance from a JSON object.
    /// </summary>
    /// <param name="jsonObject">The json object.</param>
    public void FromJson(JSONObject jsonObject)
    {
        if (JsonHelper.HasField(jsonObject, FIELD_LOCALPATH))
        {
            LocalPath = JsonHelper.GetString(jsonObject, FIELD_LOCALPATH);
        }

        if (JsonHelper.HasField(jsonObject, FIELD_SIZE))
        {
            Size = JsonHelper.GetInt(jsonObject, FIELD_SIZE);
        }

        // Last-modified is kept as a string and parsed here, so a non-numeric value makes
        // long.Parse throw.
        if (JsonHelper.HasField(jsonObject, FIELD_LASTMODIFIED))
        {
            LastModified = long.Parse(JsonHelper.GetString(jsonObject, FIELD_LASTMODIFIED));
        }

        if (JsonHelper.HasField(jsonObject, FIELD_DELETEDATE))
        {
            DeleteDate = JsonHelper.GetLong(jsonObject, FIELD_DELETEDATE);
        }

        if (JsonHelper.HasField(jsonObject, FIELD_URL))
        {
            Url = JsonHelper.GetString(jsonObject, FIELD_URL);
        }

        if (JsonHelper.HasField(jsonObject, FIELD_FILE_TYPE))
        {
            // The int is cast without range checking, so unknown values pass through as undefined
            // enum members.
            FileType = (MediaContentType)JsonHelper.GetInt(jsonObject, FIELD_FILE_TYPE);
        }
    }

    /// <summary>
    /// Maps this instance to a JSON object.
    /// </summary>
    /// <returns></returns>
    public JSONObject ToJson()
    {
        // Every field is always written, including null strings and default numbers.
        JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

        jsonObject.AddField(FIELD_LOCALPATH, JsonHelper.format(LocalPath));
        jsonObject.AddField(FIELD_SIZE, JsonHelper.format(Size));
        // Written as a string to match the long.Parse in FromJson.
        jsonObject.AddField(FIELD_LASTMODIFIED, LastModified.ToString());
        jsonObject.AddField(FIELD_DELETEDATE, JsonHelper.format(DeleteDate));
        jsonObject.AddField(FIELD_URL, JsonHelper.format(Url));
        jsonObject.AddField(FIELD_FILE_TYPE, JsonHelper.format((int)FileType));

        return jsonObject;
    }

    /// <summary>
    /// Converts a list of file objects to a JSON array.
    /// </summary>
    /// <param name="files">The files.</param>
    /// <returns></returns>
    public static JSONObject ToJsonArray(List<LocalFile> files)
    {
        // Each element is appended with Add.
        JSONObject jsonArray = new JSONObject(JSONObject.Type.ARRAY);

        for (int i = 0; i < files.Count; i++)
        {
            jsonArray.Add(files[i].ToJson());
        }

        return jsonArray;
    }

    /// <summary>
    /// Converts a JSON array to a list of local file objects.
    /// </summary>
    /// <param name="array">The array.</param>
    /// <returns></returns>
    public static List<LocalFile> FromJsonArray(JSONObject array)
    {
        List<LocalFile> files = new List<LocalFile>();

        // A null array or null list throws here.
        for (int i = 0; i < array.list.Count; i++)
        {
            files.Add(new LocalFile(array.list[i]));
        }

        return files;
    }
}
