/*
 * Pairs a display name with a SetupModel built from an app identifier and an API key. The
 * constructor hands both keys to CreateNewSetup. That method first allocates the device, UI and
 * behavior sub-configurations, then sets the two keys and fills the remaining settings it assigns
 * with fixed values: mostly the placeholder "ND", empty id lists, a 30-day retention and at most
 * two bundles.
 */
using System.Collections.Generic;

using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

public class LansatoProject
{
    public string name;

    public SetupModel setup;

    public LansatoProject(string name, string appIdentifier, string apiKey)
    {
        this.name = name;
        setup = CreateNewSetup(appIdentifier, apiKey);
    }

    private SetupModel CreateNewSetup(string appIdentifier, string apiKey)
    {
        // The three sub-models are created before any of their members are assigned, since those
        // later assignments would dereference null if the SetupModel constructor leaves them
        // unset.
        SetupModel setup = new SetupModel();
        setup.DeviceConfiguration = new DeviceConfigurationModel();
        setup.UIConfiguration = new UIConfigurationModel();
        setup.BehaviorConfiguration = new BehaviorConfigurationModel();
        setup.ApiKey = apiKey;
        setup.AppIdentifier = appIdentifier;
        setup.DeviceConfiguration.AppVersion = "ND";
        setup.Backend = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.Lansato;
        setup.CloudConfiguration = "ND";
        setup.DaysToKeep = 30;
        setup.DefaultShareText = "ND";
        // A fresh Guid is made on each construction, so two projects built with the same keys
        // still get distinct device ids.
        setup.DeviceConfiguration.DeviceId = System.Guid.NewGuid();
        setup.DeviceConfiguration.DeviceMaker = "ND";
        setup.DeviceConfiguration.DeviceModelVersion = "ND";
        setup.DownloadMode = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType.Default;
        setup.Environment = "ND";
        setup.ExperienceConfigurationMode = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceConfigurationModeType.Live;
        // Empty lists rather than null, so callers can add ids or sets directly.
        setup.ExperienceGroups = new List<long>();
        setup.ExperienceGroupSets = new List<ExperienceSetModel>();
        setup.Experiences = new List<long>();
        setup.ExperienceSets = new List<ExperienceSetModel>();
        setup.ExtendedTracking = true;
        setup.GalleryConfiguration = new GalleryConfigurationModel();
        setup.BehaviorConfiguration.LoadBundlesOnDemand = true;
        setup.Logo = "ND";
        setup.BehaviorConfiguration.MaximumAllowedBundles = 2;
        setup.MinimumDownloadSize = 1;
        setup.DeviceConfiguration.MobileOperator = "ND";
        setup.NextContentImagePath = "ND";
        setup.DeviceConfiguration.PlatformVersion = "ND";
        // Colors are stored as six hex digits without a leading '#'.
        setup.UIConfiguration.BackgroundColor = "000000";
        setup.ShowLogo = true;
        setup.TestMode = null;
        setup.UIConfiguration.PrimaryColor = "FFFFFF";
        setup.UpdateMessage = "ND";
        setup.URL = "ND";
        setup.Username = "ND";
        setup.YesILikeSignature = "ND";

        return setup;
    }
}
