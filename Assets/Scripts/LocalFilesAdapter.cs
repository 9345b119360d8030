/*
 * Converts media-content models into LocalFile records by copying size, timestamp, type and path.
 * For non-link content it also works out where the file sits under Application.persistentDataPath.
 * The public list method sends each item it keeps through the private single-item converter.
 */
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class LocalFilesAdapter
{   
    static LocalFile ToLocalFile(MediaContentSDKModel mediaContent)
    {
        LocalFile retval = new LocalFile();
        
        // A missing field only logs a warning and leaves the LocalFile default in place, so
        // partial models still convert.
        if (mediaContent.LastModified != null)
            retval.LastModified = mediaContent.LastModified.Value.Ticks;
        else
            DebugHelper.LogWarning("Media Content with No Last Modified");

        if (mediaContent.Size != null)
            retval.Size = (int)mediaContent.Size;
        else
            DebugHelper.LogWarning("Media Content with No Size");

        if (mediaContent.Path != null)
        {
            switch (mediaContent.MediaContentType)
            {
                case Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType.Youtube:
                case Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType.Url:
                    retval.LocalPath = mediaContent.Path;
                    retval.Url = mediaContent.Path;
                    break;
                default:
                    // The URI's path part is appended to the persistent data folder: a Path whose
                    // path part is /media/a.mp4 becomes persistentDataPath followed by
                    // /media/a.mp4. A relative Path makes the Uri constructor throw.
                    var url = new System.Uri(mediaContent.Path);
                    retval.LocalPath = Application.persistentDataPath + url.AbsolutePath;
                    retval.Url = mediaContent.Path;
                    break;
            }
                
        }
        else
            DebugHelper.LogWarning("Media Content with No Path");

        retval.FileType = mediaContent.MediaContentType;  

        return retval;
    }

    public static List<LocalFile> ToLocalFiles(List<MediaContentSDKModel> mediaContents)
    {
        List<LocalFile> retval = new List<LocalFile>();

        // Null or empty input yields an empty list. Youtube and Url items are dropped, so only
        // file-backed content is returned.
        if (mediaContents != null && mediaContents.Count > 0)
        foreach (var mediaContent in mediaContents)
            if (mediaContent.MediaContentType != Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType.Youtube && !(mediaContent.MediaContentType == Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType.Url))
                retval.Add(ToLocalFile(mediaContent));

        return retval;
    }
}
