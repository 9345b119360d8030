/*
 * Moves the delete date of each cached file still used by an active experience to daysToKeep from
 * now, so cleanup keeps it; then raises completion and unloads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class LansatoVerifyLocalDeleteDates : NRComponentBase
{
    public delegate void OnVerifyLocalDeleteDateCompleteEvent();
    public event OnVerifyLocalDeleteDateCompleteEvent OnVerifyLocalDeleteDateComplete;
    public void RaiseVerifyLocalDeleteDateComplete()
    {
        if (OnVerifyLocalDeleteDateComplete != null)
            OnVerifyLocalDeleteDateComplete();
    }
    
    public void Initialize(GetExperiencesServiceResponse experiencesDescriptor, int? daysToKeep, Dictionary<string, LocalFile> localFiles)
    {
        NREventBus.Instance.RaiseLoadContentsStarted();

        List<LocalFile> activeExperienceFiles = ContentsHelperLansato.GetActiveLocalFiles(experiencesDescriptor);
        if (activeExperienceFiles != null && activeExperienceFiles.Count > 0)
        {
            // YouTube and URL entries are skipped, as in the sync check; active files missing from
            // the index are ignored.
            foreach (LocalFile localFile in activeExperienceFiles.Where(i => i.FileType != MediaContentType.Youtube && i.FileType != MediaContentType.Url))
            {
                if (localFiles.ContainsKey(localFile.LocalPath))
                {
                    localFiles[localFile.LocalPath].DeleteDate = DateTimeHelper.GetDateFromNow(daysToKeep);
                }
            }
        }

        // Raised even when there are no active files, so the pipeline always continues.
        RaiseVerifyLocalDeleteDateComplete();

        Unload();
    }
}
