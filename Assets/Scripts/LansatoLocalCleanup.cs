/*
 * Prunes cached files after a sync and saves the updated file index. Initialize runs
 * synchronously. It deletes files that are no longer active and whose delete date has passed,
 * removing them from the caller's localFiles dictionary. It then clears the directories of dirty
 * web-local entries, saves the dictionary to player prefs, raises OnCleanupComplete and unloads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class LansatoLocalCleanup : NRComponentBase
{
    public delegate void OnCleanupCompleteEvent();
    public event OnCleanupCompleteEvent OnCleanupComplete;
    public void RaiseCleanupComplete()
    {
        if (OnCleanupComplete != null)
            OnCleanupComplete();
    }
    
    public void Initialize(GetExperiencesServiceResponse experiencesDescriptor, Dictionary<string, LocalFile> localFiles)
    {
        // Keyed by local path; ToDictionary throws if two active files share the same path.
        Dictionary<string, LocalFile> activeExperienceFiles = ContentsHelperLansato.GetActiveLocalFiles(experiencesDescriptor).ToDictionary(lf => lf.LocalPath);
        List<string> filesToDelete = GetListOfFilesToDelete(localFiles, activeExperienceFiles);
        DeleteFiles(filesToDelete, localFiles);

        // Runs after file deletion, so only entries still in localFiles are considered.
        List<string> directoriesToDelete = GetListOfDirectoriesToDelete(localFiles);
        DeleteDirectories(directoriesToDelete);

        PlayerPrefsHelper.SetLocalFiles(localFiles);

        // Raised before Unload, so handlers run while this component still exists.
        RaiseCleanupComplete();

        Unload();
    }

    private List<string> GetListOfFilesToDelete(Dictionary<string, LocalFile> localFiles, Dictionary<string, LocalFile> activeExperienceFiles)
    {
        List<string> filesToDelete = new List<string>();
        foreach (string path in localFiles.Keys)
        {
            // Files with a DeleteDate of 0 are never deleted here, even when no active experience
            // uses them.
            if (!activeExperienceFiles.Keys.Contains(path) && (localFiles[path].DeleteDate != 0 && DateTimeHelper.CheckIfTodayIsAfterDate(localFiles[path].DeleteDate)))
                filesToDelete.Add(path);
        }
        return filesToDelete;
    }

    private void DeleteFiles(List<string> filesToDelete, Dictionary<string, LocalFile> localFiles)
    {
        for (int i = 0; i < filesToDelete.Count; i++)
        {
            FileSystemHelper.DeleteFile(filesToDelete[i]);
            // Removes the entry from the caller's dictionary, which the orchestrator keeps using
            // and saves later.
            localFiles.Remove(filesToDelete[i]);
        }
    }

    private List<string> GetListOfDirectoriesToDelete(Dictionary<string, LocalFile> localFiles)
    {
        List<string> directoriesToDelete = new List<string>();
        foreach (string path in localFiles.Keys)
        {
            if(
                localFiles[path].IsDirty &&
                localFiles[path].FileType == MediaContentType.WebLocal)
            {
                string directory = WebLocalHelper.GetWebLocalDirectory(localFiles[path].LocalPath);
                if (FileSystemHelper.CheckIfDirectoryExists(directory))
                    directoriesToDelete.Add(directory);
            }
        }
        return directoriesToDelete;
    }

    private void DeleteDirectories(List<string> directoriesToDelete)
    {
        for (int i = 0; i < directoriesToDelete.Count; i++)
            FileSystemHelper.CleanUpDirectoryRecursively(directoriesToDelete[i]);
    }
}
