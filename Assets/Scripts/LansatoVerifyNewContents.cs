/*
 * Compares the descriptor's active files with the cache index and reports which ones need
 * downloading. Initialize raises exactly one of two events: it passes the list when it is
 * non-empty and otherwise signals that nothing needs syncing. It then unloads. The cache index is
 * only read, never changed.
 */
using System.Collections.Generic;
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;

public class LansatoVerifyNewContents : NRComponentBase
{
    public delegate void OnVerifyCompleteWithoutContentsEvent();
    public event OnVerifyCompleteWithoutContentsEvent OnVerifyCompleteWithoutContents;
    
    public delegate void OnVerifyCompletedWithContentsToSyncEvent(List<LocalFile> filesToSync);
    public event OnVerifyCompletedWithContentsToSyncEvent OnVerifyCompletedWithContentsToSync;
    public void RaiseVerifyCompletedWithContentsToSync(List<LocalFile> filesToSync)
    {
        if (OnVerifyCompletedWithContentsToSync != null)
            OnVerifyCompletedWithContentsToSync(filesToSync);
    }
    public void RaiseVerifyCompleteWithoutContents()
    {
        if (OnVerifyCompleteWithoutContents != null)
            OnVerifyCompleteWithoutContents();
    }
    
    public void Initialize(GetExperiencesServiceResponse experiencesDescriptor, Dictionary<string, LocalFile> localFiles)
    {
        // The result is enumerated below without a null check.
        List<LocalFile> lansatoFiles = ContentsHelperLansato.GetActiveLocalFiles(experiencesDescriptor);
        List<LocalFile> filesToSync = GetFilesToSync(localFiles, lansatoFiles);
        
        if (filesToSync.Count > 0)
        {
            RaiseVerifyCompletedWithContentsToSync(filesToSync);
        }
        else
        {
            RaiseVerifyCompleteWithoutContents();
        }
        Unload();
    }

    private List<LocalFile> GetFilesToSync(Dictionary<string, LocalFile> localFiles, List<LocalFile> lansatoFiles)
    {
        List<LocalFile> filesToSync = new List<LocalFile>();

        // YouTube and URL entries are never synced.
        foreach (LocalFile localFile in lansatoFiles.Where(i => i.FileType != Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType.Youtube && i.FileType != Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType.Url))
        {
            string localPath = localFile.LocalPath;

            if (localFiles.ContainsKey(localPath))
            {
                // Example: a cached size of 100 against 120 in the descriptor syncs; equal sizes
                // fall through to the timestamp check.
                if (localFiles[localPath].Size != localFile.Size)
                {
                    filesToSync.Add(localFile);
                }
                else if (localFiles[localPath].LastModified != localFile.LastModified)
                {
                    filesToSync.Add(localFile);
                }
            }
            else
            {
                // A path absent from the index is always synced.
                filesToSync.Add(localFile);
            }
        }

        return filesToSync;
    }
}
