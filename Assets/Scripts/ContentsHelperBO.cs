/*
 * Turns parsed content data into the lists of local folders and files needed to store it, and
 * trims that data to what is currently in date. GetBOServiceStructure walks markers, content
 * groups and contents, setting each DataFile's localpath under the app's persistent data path as
 * it goes. GetCurrentContentsToDisplay drops out-of-date groups and emptied markers in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContentsHelperBO
{
    public static ContentData JsonToContentData(string json)
    {
        return new ContentData();
    }

    /// <summary>
    /// Changes the input: every DataFile it visits gets its localpath set, and the same objects are
    /// returned in dataFiles. Folders are added parent before child, in marker, then group, then
    /// content order.
    /// </summary>
    public static BOServiceStructure GetBOServiceStructure(ContentData data)
    {
        BOServiceStructure return_value = new BOServiceStructure();
        return_value.dataFiles = new List<DataFile>();
        return_value.folders = new List<string>();
        return_value.files = new List<string>();

        // For example, with a persistent path of "/data", marker 5, group 2, content 9 and a file
        // named "a.png", the folder is "/data/5/2/9" and the file path is "/data/5/2/9/a.png".
        string pathPrefix = Application.persistentDataPath + "/";
        string folderPath = "/";

        // The two top-level files sit directly in the persistent data folder; file_dat and
        // file_xml must both be non-null.
        data.file_dat.localpath = pathPrefix;
        data.file_xml.localpath = pathPrefix;

        return_value.dataFiles.Add(data.file_dat);
        return_value.files.Add(data.file_dat.localpath + data.file_dat.name);

        return_value.dataFiles.Add(data.file_xml);
        return_value.files.Add(data.file_xml.localpath + data.file_xml.name);

        if (data.markers != null && data.markers.Count > 0)
        {
            foreach (ARMarker marker in data.markers)
            {
                folderPath = pathPrefix + marker.id;
                return_value.folders.Add(folderPath);

                if (marker.contentgroups != null && marker.contentgroups.Count > 0)
                {
                    foreach (ContentGroup group in marker.contentgroups)
                    {
                        // folderPath is reset for each group so the AR files below land in the
                        // group folder, not in the last content folder.
                        folderPath = pathPrefix + marker.id + "/" + group.id;
                        return_value.folders.Add(folderPath);

                        if (group.ar != null && group.ar.Count > 0)
                        {
                            foreach (DataFile datafile in group.ar)
                            {
                                datafile.localpath = folderPath + "/";
                                return_value.dataFiles.Add(datafile);
                                return_value.files.Add(datafile.localpath + datafile.name);
                            }
                        }
                            

                        if (group.contents != null && group.contents.Count > 0)
                        {
                            foreach (Content content in group.contents)
                            {
                                folderPath = pathPrefix + marker.id + "/" + group.id + "/" + content.id;
                                return_value.folders.Add(folderPath);

                                if (content.fs != null && content.fs.Count > 0)
                                {
                                    foreach (DataFile datafile in content.fs)
                                    {
                                        datafile.localpath = folderPath + "/";
                                        return_value.dataFiles.Add(datafile);
                                        return_value.files.Add(datafile.localpath + datafile.name);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return return_value;
    }

    /// <summary>
    /// Removes, in place, the groups whose start and end dates do not include today, then any
    /// marker left with no groups, and returns the same instance it was given.
    /// </summary>
    public static ContentData GetCurrentContentsToDisplay(ContentData data)
    {
        if (data.markers != null && data.markers.Count > 0)
        {
            // Iterates over copies so that removing items from the original lists does not break
            // the enumeration.
            foreach (ARMarker marker in new List<ARMarker>(data.markers))
            {
                if (marker.contentgroups != null && marker.contentgroups.Count > 0)
                {
                    foreach (ContentGroup group in new List<ContentGroup>(marker.contentgroups))
                    {
                        if (!DateTimeHelper.CheckIfTodayIsWithinDateInterval(group.startdate, group.enddate))
                            marker.contentgroups.Remove(group);
                    }
                }

                // A marker whose contentgroups was null or empty from the start is removed as
                // well.
                if (marker.contentgroups == null || marker.contentgroups.Count == 0)
                    data.markers.Remove(marker);
            }
        }

        return data;
    }

    public static DataFile GetDataFile(ContentData data)
    {
        return data.file_xml;
    }
}
