/*
 * Keeps a list of per-bundle configurations and looks one up by bundle identifier. When no entry
 * matches, it appends a default entry with empty Android and iPhone platform slots. The singleton
 * accessor caches the first Configurator found in the scene. CurrentConfiguration and
 * PlatformConfiguration both go through GetConfiguration, so just reading them can add an entry to
 * the list.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class Configurator : MonoBehaviour {
    public List<Configuration> configurations;

    static Configurator instance;

    public static Configurator Instance
    {
        get 
        {
            // When no Configurator is found, instance stays null and the scene is searched again
            // on the next access.
            return instance ?? (instance = FindObjectOfType<Configurator>());
        }
    }

    public Configuration CurrentConfiguration
    {
        get {
            return GetConfiguration(BundleUtilities.BundleIdentifier);
        }
    }

    public Configuration GetConfiguration(string bundleId)
    {
        foreach (var configuration in configurations)
        {
            if (bundleId == configuration.bundleID)
                return configuration;
        }
        // The new entry is appended to configurations, so a later lookup with the same id returns
        // it instead of creating another.
        return CreateConfiguration(bundleId);
    }

    Configuration CreateConfiguration(string bundleId)
    {
        var result = new Configuration() {
            bundleID = bundleId,
            platformConfigs = new List<PlatformConfiguration>()
        };
        result.platformConfigs.Add(new PlatformConfiguration() { platform = RuntimePlatform.Android });
        result.platformConfigs.Add(new PlatformConfiguration() { platform = RuntimePlatform.IPhonePlayer });
        configurations.Add(result);
        return result;
    }

    public PlatformConfiguration PlatformConfiguration
    {
        get
        { 
            return CurrentConfiguration.GetPlatformConfig(UnityExtensions.platform);
        }
    }
    
}
