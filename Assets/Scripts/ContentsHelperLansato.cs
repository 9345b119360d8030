/*
 * Collects the media-content IDs referenced by currently active contents in an experiences
 * response, then maps the matching media contents to local file entries. GetActiveLocalFiles
 * starts the walk: it goes from the descriptor to its experiences, taken from the first group plus
 * the top-level list, and then to each content. For each content, CheckIfContentIsActive decides
 * whether that content's item, marker, geomarker, user-defined marker, skin and background IDs are
 * gathered. Each level removes duplicate IDs before passing its list up. Whether a content is
 * active depends on its schedule rules, checked against the current local time through
 * DateTimeHelper.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Timers;
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;

public class ContentsHelperLansato
{
    #region TopContent

    /// <summary>
    /// Returns local files only for media contents referenced by at least one active content; a
    /// media content listed in the response but referenced by no active content is left out.
    /// </summary>
    public static List<LocalFile> GetActiveLocalFiles(GetExperiencesServiceResponse experiencesDescriptor)
    {
        List<long> activeMediaContentsIDs = GetMediaContentIds(experiencesDescriptor);

        List<MediaContentSDKModel> mediaContents = null;
        // mediaContents stays null when the response has no media contents, and that null is what
        // is handed to the adapter.
        if(experiencesDescriptor != null && experiencesDescriptor.MediaContents != null && experiencesDescriptor.MediaContents.Count > 0)
        {
            // Keeps a media content when its Id is in the active ID list; e.g. active IDs {5, 9}
            // keep media contents 5 and 9 and drop 7.
            mediaContents = (from mediaContent in experiencesDescriptor.MediaContents where activeMediaContentsIDs.Contains(mediaContent.Id) select mediaContent).ToList();
        }

        return LocalFilesAdapter.ToLocalFiles(mediaContents);
    }

    /// <summary>
    /// Only the first experience group is read; its experiences are merged with the top-level
    /// experiences, so an ID found in both appears once after Distinct.
    /// </summary>
    private static List<long> GetMediaContentIds(GetExperiencesServiceResponse experiencesDescriptor)
    {
        List<long> mediaContentIds = new List<long>();

        if (experiencesDescriptor.ExperienceGroups != null && experiencesDescriptor.ExperienceGroups.Count > 0)
        {
            foreach (ExperienceSDKModel experience in experiencesDescriptor.ExperienceGroups[0].Experiences)
            {
                mediaContentIds.AddRange(GetMediaContentIds(experience));
            }
        }

        if (experiencesDescriptor.Experiences != null)
        {
            foreach (ExperienceSDKModel experience in experiencesDescriptor.Experiences)
            {
                mediaContentIds.AddRange(GetMediaContentIds(experience));
            }
        }

        return mediaContentIds.Distinct().ToList();
    }

    /// <summary>
    /// Applies the per-experience gathering across a list; a null list yields an empty list.
    /// </summary>
    private static List<long> GetMediaContentIds(List<ExperienceSDKModel> experiences)
    {
        List<long> mediaContentIds = new List<long>();

        if (experiences != null)
        {
            foreach (ExperienceSDKModel experience in experiences)
            {
                mediaContentIds.AddRange(GetMediaContentIds(experience));
            }
        }

        return mediaContentIds.Distinct().ToList();
    }

    #endregion TopContent

    #region Experience

    /// <summary>
    /// A null Contents list yields an empty list for this experience.
    /// </summary>
    private static List<long> GetMediaContentIds(ExperienceSDKModel experience)
    {
        List<long> mediaContentIds = new List<long>();

        if (experience.Contents != null)
        {
            foreach (ContentSDKModel content in experience.Contents)
            {
                mediaContentIds.AddRange(GetMediaContentIds(content));
            }
        }

        return mediaContentIds.Distinct().ToList();
    }

    #endregion Experience

    #region Content

    /// <summary>
    /// Returns an empty list for an inactive content; for an active one it collects every
    /// media-content ID the content refers to.
    /// </summary>
    private static List<long> GetMediaContentIds(ContentSDKModel content)
    {
        List<long> mediaContentIds = new List<long>();

        if (CheckIfContentIsActive(content))
        {
            #region Items

            if (content.Items != null)
            {
                // Items is a single object here, so it contributes exactly one ID.
                mediaContentIds.Add(content.Items.MCId);//Item 3D
            }

            #endregion Items

            #region GeoMarkers

            if (content.GeoMarkers != null)
            {
                mediaContentIds.AddRange((from geoMarker in content.GeoMarkers select (long)geoMarker.ImageMCId).ToList());
            }

            #endregion GeoMarkers

            #region Markers

            if (content.Markers != null)
            {
                // Each marker contributes three IDs (image, XML and DAT), so two markers give six
                // entries before deduplication.
                mediaContentIds.AddRange((from marker in content.Markers select (long)marker.ImageMCId).ToList());
                mediaContentIds.AddRange((from marker in content.Markers select (long)marker.XmlMCId).ToList());
                mediaContentIds.AddRange((from marker in content.Markers select (long)marker.DatMCId).ToList());
            }

            #endregion Markers

            #region UserDefinedMarkers

            if (content.UserDefinedMarkers != null)
            {
                mediaContentIds.AddRange((from userDefinedMarker in content.UserDefinedMarkers select (long)userDefinedMarker.MaskMCId).ToList());
            }

            #endregion UserDefinedMarkers

            #region Skins

            if (content.Skins != null)
            {
                mediaContentIds.AddRange((from skin in content.Skins select (long)skin.ImageMCId).ToList());
            }

            #endregion Skins

            #region Configurations

            // Only the first configuration is consulted, and its background ID is added only when
            // it has a value.
            if (content.Configurations[0].BackgroundMCId.HasValue)
            {
                mediaContentIds.Add(content.Configurations[0].BackgroundMCId.Value);
            }

            #endregion Configurations
        }

        // Distinct drops repeats, e.g. several markers sharing one image ID.
        return mediaContentIds.Distinct().ToList();
    }

    #endregion Content

    #region Helpers

    /// <summary>
    /// A content with no rules, or with no schedule rule among its rules, is active. Once a
    /// schedule rule exists, the content is active only if at least one schedule rule's interval
    /// contains the current time; e.g. one rule that ended yesterday plus one running through next
    /// week gives true.
    /// </summary>
    public static bool CheckIfContentIsActive(ContentSDKModel content)
    {
        bool isActive = false;

        if (content.Rules != null && content.Rules.Any(r => r.RuleType == ContentRuleType.Schedule))
        {
            if (content.Rules.Count > 0)
            {
                foreach (RuleSDKModel rule in content.Rules)
                {
                    if (rule.RuleType == ContentRuleType.Schedule)
                    {
                        // The interval check is strict at both ends, so a moment exactly equal to
                        // the start or end counts as outside.
                        if (DateTimeHelper.CheckIfTodayIsWithinDateInterval(rule.StartDate.Value.ToString(), rule.EndDate.Value.ToString()))
                        {
                            isActive = true;
                        }
                    }
                } //end foreach (Rule rule in content.Rules)
            }
        }
        else
        {
            isActive = true;
        }

        return isActive;
    }

    #endregion Helpers
}
