using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Cyrinor.FentaRen.Assets.Scripts.org.fentaren.common.navigation;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

public class DescriptorsHelper {
    #region Constants

    private const string DESCRIPTORS_FOLDER = "/descriptors/";
    private const string DESCRIPTORS_FILE_EXTENSION = ".nrd";

    #endregion Constants
    #region LANSATO METHODS

    /// <summary>
    /// Builds a cache key from experience ids, then group ids, then the language, each id followed
    /// by a comma. For experiences 5 and 7 with no groups the string is "5,7," plus the language
    /// code before hashing.
    /// </summary>
    public static string GetRequestHashCode(SetupModel setup)
    {
        string hashCodeString = string.Empty;

        #region EXPERIENCES

        if (setup.Experiences != null && setup.Experiences.Count > 0)
        {
            foreach (long expId in setup.Experiences)
            {
                // Order matters: the same ids in another order give a different key and miss the
                // cache.
                hashCodeString += expId + ",";
            }
        }

        #endregion EXPERIENCES

        #region EXPERIENCEGROUPS

        if (setup.ExperienceGroups != null && setup.ExperienceGroups.Count > 0)
        {
            foreach (long grExpId in setup.ExperienceGroups)
            {
                hashCodeString += grExpId + ",";
            }
        }

        #endregion EXPERIENCEGROUPS
        
        hashCodeString += ApplicationHelper.GetLanguage();

        // A fixed string hash, so the stored file name matches in every later run.
        return hashCodeString.Aggregate(0, (h, c) => h * 31 + c).ToString();
    }
    
    /// <summary>
    /// Creates the descriptors folder on first use and then reports false without listing it.
    /// </summary>
    public static bool CheckForLocalDescriptor (string requestHash) {
        bool descriptorExists = false;

		string path = Application.persistentDataPath + DESCRIPTORS_FOLDER;
		if (!FileSystemHelper.CheckIfDirectoryExists (path)) {
            FileSystemHelper.CreateDirectoryAtPath (path);
		}
		else
		{
            List<string> filenameOfDescriptors = FileSystemHelper.GetAllFilenamesOnThisFolder(path);
            //GET THE LOCAL DESCRIPTOR BY SEARCHING BY THE REQUEST HASH CODE
            if (filenameOfDescriptors.Any(f => f == requestHash))//check if there is any local descriptor with a request hash code similar with the current request hash code
            {
                descriptorExists = true;
            }
        }

        return descriptorExists;
    }

    public static GetExperiencesServiceResponse GetLansatoLocalDescriptor(string requestHash)
    {
        //PATH TO DESCRIPTORS IN THIS DEVICE
        string path = Application.persistentDataPath + DESCRIPTORS_FOLDER;
        //GET FILENAMES FOR DIRECTORIES
        List<string> filenameOfDescriptors = FileSystemHelper.GetAllFilenamesOnThisFolder(path);
        //GET THE LOCAL DESCRIPTOR BY SEARCHING BY THE REQUEST HASH CODE
        string descriptorFile = filenameOfDescriptors.Where(f => f == requestHash).SingleOrDefault();
        // When no file matches, descriptorFile is null and the path ends in just the extension.
        descriptorFile = Application.persistentDataPath + DESCRIPTORS_FOLDER + descriptorFile + DESCRIPTORS_FILE_EXTENSION;
        GetExperiencesServiceResponse descriptor = new GetExperiencesServiceResponse();
        //PARSE INTO EXPERIENCE OBJECT
        string firstLineOfDescriptor = FileSystemHelper.GetFirstLineOfTextFromFile(descriptorFile);
        // Only the first line is parsed; the writer stores the whole JSON as a single line, and an
        // empty file yields an empty descriptor.
        if (!string.IsNullOrEmpty(firstLineOfDescriptor))
        {
            JSONObject jsonObjectFromFirstLine = new JSONObject(firstLineOfDescriptor);
            descriptor.ParseJson(jsonObjectFromFirstLine);
        }
        return descriptor;
    }

    public static void SetLansatoLocalDescriptor(string requestHash, GetExperiencesServiceResponse descriptor)
    {
        string path = Application.persistentDataPath + DESCRIPTORS_FOLDER;
        if (!FileSystemHelper.CheckIfDirectoryExists(path))
        {
            FileSystemHelper.CreateDirectoryAtPath(path);
        }

        // Written as one line so the reader's first-line parse gets the complete JSON.
        string descriptorString = descriptor.ToJson().ToString();
        List<string> descriptorList = new List<string>() { descriptorString };

        path = path + requestHash + DESCRIPTORS_FILE_EXTENSION;
        FileSystemHelper.CreateNewFileWithText(path, descriptorList);
    }

    /// <summary>
    /// Writes one cached descriptor for each experience set and each group set, keyed by the hash
    /// the trimmed setup would produce, so a later request for just that set finds a local copy.
    /// </summary>
    public static void SetLansatoLocalDescriptorsBySets(SetupModel setup, GetExperiencesServiceResponse descriptor)
    {
        JSONObject setupJson = setup.ToJson();
        JSONObject descriptorJson = descriptor.ToJson();

        //SET A COPY OF THE DESCRIPTOR BASED ON EACH SET
        if (setup.ExperienceSets != null && setup.ExperienceSets.Count > 0)
        {
            foreach (ExperienceSetModel set in setup.ExperienceSets)
            {
                //SET CURRENT DESCRIPTOR'S STATE
                GetExperiencesServiceResponse customDescriptor = new GetExperiencesServiceResponse();
                // Each pass parses a fresh copy from the same JSON so removals for one set do not
                // leak into the next.
                customDescriptor.ParseJson(descriptorJson);
                SetupModel customSetup = new SetupModel(setupJson);

                //CLEAR TOP CONTENTS
                if (customDescriptor.ExperienceGroups != null && customDescriptor.ExperienceGroups.Count > 0)
                {
                    customDescriptor.ExperienceGroups.Clear();
                }
                if (customSetup.ExperienceGroups != null && customSetup.ExperienceGroups.Count > 0)
                {
                    customSetup.ExperienceGroups.Clear();
                }

                //COLLECT EXPERIENCES THAT ARE NOT IN THIS EXPERIENCE SET
                List<ExperienceSDKModel> experiencesToRemove = new List<ExperienceSDKModel>();
                // Removals are collected first and applied after the loop so the list is not
                // changed while it is indexed forward.
                if (customDescriptor.Experiences != null && customDescriptor.Experiences.Count > 0)
                {
                    for (int i = 0; i < customDescriptor.Experiences.Count; i++)
                    {
                        if (!set.ExperienceIds.Contains(customDescriptor.Experiences[i].Id))
                        {
                            experiencesToRemove.Add(customDescriptor.Experiences[i]);
                        }
                    }
                }
                //REMOVED OBJECTS SAVED IN PREVIOUS STEP
                if (experiencesToRemove != null && experiencesToRemove.Count > 0)
                {
                    foreach (ExperienceSDKModel experience in experiencesToRemove)
                    {
                        customDescriptor.Experiences.Remove(experience);
                    }
                }

                //UPDATE EXPERIENCES IN CURRENT SETUP
                if (customSetup.Experiences != null && customSetup.Experiences.Count > 0)
                {
                    // Ids are swapped only when the setup had experiences, so the key matches a
                    // request that lists this set's ids.
                    customSetup.Experiences = set.ExperienceIds;

                }

                //GET HASH CODE
                string requestHash = GetRequestHashCode(customSetup);
                //SET LOCAL DESCRIPTOR
                SetLansatoLocalDescriptor(requestHash, customDescriptor);
            }//end foreach (ExperienceSetModel set in setup.ExperienceSets)
        }//end if (setup.ExperienceSets != null && setup.ExperienceSets.Count > 0)

        //SET A COPY OF THE DESCRIPTOR BASED ON EACH EXPERIENCEGROUP SET
        if (setup.ExperienceGroupSets != null && setup.ExperienceGroupSets.Count > 0)
        {
            // Mirrors the experience-set pass with the roles swapped: experiences are cleared and
            // groups are filtered.
            foreach (ExperienceSetModel set in setup.ExperienceGroupSets)
            {
                //SET CURRENT DESCRIPTOR'S STATE
                GetExperiencesServiceResponse customDescriptor = new GetExperiencesServiceResponse();
                customDescriptor.ParseJson(descriptorJson);
                SetupModel customSetup = new SetupModel(setupJson);

                //CLEAR TOP CONTENTS
                if (customDescriptor.Experiences != null && customDescriptor.Experiences.Count > 0)
                {
                    customDescriptor.Experiences.Clear();
                }
                if (customSetup.Experiences != null && customSetup.Experiences.Count > 0)
                {
                    customSetup.Experiences.Clear();
                }

                //REMOVE EXPERIENCEGROUPS THAT ARE NOT IN THIS EXPERIENCE SET
                if (customDescriptor.ExperienceGroups != null && customDescriptor.ExperienceGroups.Count > 0)
                {
                    // Runs backwards so RemoveAt does not shift the entries still to be checked.
                    for (int i = customDescriptor.ExperienceGroups.Count - 1; i >= 0; i--)
                    {
                        if (!set.ExperienceIds.Contains(customDescriptor.ExperienceGroups[i].Id))
                        {
                            customDescriptor.ExperienceGroups.RemoveAt(i);
                        }
                    }
                }

                //UPDATE EXPERIENCEGROUPS IN CURRENT SETUP
                if (customSetup.ExperienceGroups != null && customSetup.ExperienceGroups.Count > 0)
                {
                    customSetup.ExperienceGroups = set.ExperienceIds;

                }

                //GET HASH CODE
                string requestHash = GetRequestHashCode(customSetup);
                //SET LOCAL DESCRIPTOR
                SetLansatoLocalDescriptor(requestHash, customDescriptor);
            }//end foreach (ExperienceSetModel set in setup.ExperienceGroupSets)
        }//end if (setup.ExperienceGroupSets != null && setup.ExperienceGroupSets.Count > 0)
    }
    #endregion LANSATO METHODS
}
