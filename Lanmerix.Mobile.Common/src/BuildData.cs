/*
 * Loads build configuration from an embedded JSON resource into one shared instance and answers
 * feature-flag queries by combining build flags with flags sent by the server. Load must run
 * before Instance is read; it parses the Features text into parsedFeatures and keeps the typed
 * Constants. UpdateFeaturesFromServer fills serverFeatures, and a feature counts as enabled only
 * when the build enables it and the server does not disable it. The Force methods overwrite both
 * maps and raise FeatureChanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.Common
{
    public class BuildData
    {
        public const int PIN_LENGTH = 5;

        /// <summary>
        /// Read by Load; in DEBUG_CONSTANTS builds, SetDebugResourceName replaces it before the
        /// read.
        /// </summary>
        private static string ResourceName = "Lanmerix.Mobile.Common.Constants.json";

        public static readonly string[] LANMERIX_CERTIFICATE_DOMAINS = new string[]
        {
            "prd-content.digital.lender.example",
            "stg-content.digital.lender.example",
            "prd-api.digital.lender.example",
            "stg-api.digital.lender.example"
        };

        private static readonly Regex featuresRegex = new Regex(featuresRegexPattern);

        /// <summary>
        /// With Conditional, calls to this method are removed unless DEBUG_CONSTANTS is defined
        /// where the call is compiled.
        /// </summary>
        [Conditional("DEBUG_CONSTANTS")]
        private static void SetDebugResourceName()
        {
            ResourceName = "Lanmerix.Mobile.Common.DebugConstants.json";
        }

        static BuildData instance;

        public static BuildData Instance
        {
            get
            {
                // Stays null until Load completes, and also when the JSON text deserializes to
                // null.
                return instance ?? throw new InvalidOperationException("BuildData not loaded");
            }
        }

        public static void Load<TBuildDataJson, TBuildDataConstants>()
            where TBuildDataJson : BuildDataJson<TBuildDataConstants>
            where TBuildDataConstants : BuildConstantsData
        {
            SetDebugResourceName();
            try
            {
                // A missing resource gives a null stream, which makes StreamReader throw; the
                // catch logs the error and leaves instance unchanged.
                using (Stream stream = typeof(BuildData).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceName))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        var jsonText = reader.ReadToEnd();
                        BuildData parsedBuildData = null;
                        var buildDataJson = JsonConvert.DeserializeObject<TBuildDataJson>(jsonText);
                        if (buildDataJson != null)
                        {
                            parsedBuildData = new BuildData();
                            // ParseFeatures later replaces this split list with the names it
                            // accepted.
                            parsedBuildData.Features = buildDataJson.Features.Split(';');
                            parsedBuildData.Constants = buildDataJson.Constants;
                            ParseFeatures<TBuildDataConstants>(buildDataJson, parsedBuildData);
                        }

                        // Set only after parsing has finished, so a failure partway through keeps
                        // the previous instance.
                        instance = parsedBuildData;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Crit("Failed to load build data");
                Logger.Exception(e);
            }
        }

        private static void ParseFeatures<T>(BuildDataJson<T> parsedJson, BuildData buildData) where T : BuildConstantsData
        {
            // The whole text is upper-cased first, so stored names are upper case; separators do
            // not matter, because the regex finds every name=value token anywhere in the text.
            var matches = featuresRegex.Matches(parsedJson.Features.ToUpperInvariant());
            buildData.parsedFeatures = new Dictionary<string, bool>();
            foreach (Match match in matches)
            {
                if (match.Groups.Count >= 2)
                {
                    string name = match.Groups[nameString].ToString();
                    try
                    {
                        // Called only as a check: a name it rejects with ArgumentException is
                        // logged and skipped.
                        FeatureExtension.FromSnakeCase(name);
                    }
                    catch (ArgumentException ex)
                    {
                        Logger.Warn(ex.Message);
                        continue;
                    }

                    string enabled = match.Groups[enabledString].ToString();
                    if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(enabled))
                    {
                        // TRUE, ON and YES give true, FALSE, OFF and NO give false, and a repeated
                        // name keeps its last value. For example, 'pay_x=on;Beta=No' becomes
                        // 'PAY_X=ON;BETA=NO' and stores PAY_X as true and BETA as false, if both
                        // names pass the check.
                        buildData.parsedFeatures[name] = enabled == trueString
                                                      || enabled == onString
                                                      || enabled == yesString;
                    }
                }
            }

            // The list includes every accepted name, disabled ones too.
            buildData.Features = buildData.parsedFeatures.Keys.ToArray();
        }

        private const string featuresRegexPattern = @"(?<name>\w+)=(?<enabled>TRUE|FALSE|ON|OFF|YES|NO)";

        private const string nameString = "name";
        private const string enabledString = "enabled";
        private const string trueString = "TRUE";
        private const string onString = "ON";
        private const string yesString = "YES";

        /// <summary>
        /// Keys from the build are upper case and Dictionary lookups are case-sensitive, so
        /// IsFeatureEnabled needs an upper-case key to find them.
        /// </summary>
        private Dictionary<string, bool> parsedFeatures;
        /// <summary>
        /// Empty until the server reports; an absent key means the server does not veto that
        /// feature.
        /// </summary>
        private Dictionary<string, bool> serverFeatures = new Dictionary<string, bool>();

        public string[] Features { get; private set; }
        public BuildConstantsData Constants { get; private set; }

        public bool IsFeatureEnabled(string featureKey)
        {
            if (string.IsNullOrWhiteSpace(featureKey))
            {
                throw new ArgumentNullException(nameof(featureKey));
            }

            var featureFlag = false;
            var serverFlag = false;

            // TryGetValue leaves false when the key is absent, so an unknown feature is off.
            parsedFeatures.TryGetValue(featureKey, out featureFlag);
            if (!serverFeatures.TryGetValue(featureKey, out serverFlag))
            {
                serverFlag = true;
            }

            // For example, build TRUE with no server entry gives true, build TRUE with server
            // false gives false, and no build entry gives false whatever the server says.
            return featureFlag && serverFlag;
        }

        public void UpdateFeaturesFromServer(List<Domain.LoginDetails.SessionScope> features)
        {
            if (features == null)
            {
                return;
            }
            // Each non-null update replaces the whole server map; a null update leaves it as it
            // was.
            serverFeatures.Clear();
            foreach (var feature in features)
            {
                // Scopes are upper-cased to match build keys; two scopes that are equal after
                // upper-casing make Add throw, leaving the map partly filled.
                serverFeatures.Add(feature.Scope.ToUpperInvariant(), feature.IsEnabled);
            }
        }

        public void ForceEnableFeature(string featureKey)
        {
            if (string.IsNullOrWhiteSpace(featureKey))
            {
                throw new ArgumentNullException(nameof(featureKey));
            }

            // Writes to both maps so IsFeatureEnabled returns true for this exact key, which is
            // not upper-cased here; a later server update clears the server entry.
            parsedFeatures[featureKey] = true;
            serverFeatures[featureKey] = true;
            OnFeatureChanged(featureKey, true);
        }

        public void ForceDisableFeature(string featureKey)
        {
            if (featureKey is null) throw new ArgumentNullException(nameof(featureKey));

            parsedFeatures[featureKey] = false;
            serverFeatures[featureKey] = false;
            OnFeatureChanged(featureKey, false);
        }

        /// <summary>
        /// Do not configure this key in builds as it is saved in the user preferences
        /// </summary>
        public List<string> PopupsToBeShown { get; private set; } = new List<string>();

        public event EventHandler<FeatureChangedEventArgs> FeatureChanged;
        public List<string> PreLoginToggles { get; private set; } = new List<string>();

        private void OnFeatureChanged(string key, bool state)
        {
            // The null-conditional skips building the arguments, so ToFeature runs only when there
            // are subscribers.
            FeatureChanged?.Invoke(this, new FeatureChangedEventArgs(key, state));
        }
        public void UpdatePopupsFromServer(List<string> popupsToBeShown)
        {
            // Stores the caller's list itself, not a copy, so the popup extensions change that
            // list; a null list makes them throw.
            PopupsToBeShown = popupsToBeShown;
        }

        public void UpdatePreLoginTogglesFromServer(List<string> preLoginToggles)
        {
            PreLoginToggles = preLoginToggles;
        }

        public int LoginLimit { get; private set; }
        public void UpdateLoginLimit(int loginLimit)
        {
            LoginLimit = loginLimit;
        }

        public string BuildNumber => "9467P";

        public class FeatureChangedEventArgs : EventArgs
        {
            public string FeatureKeyName { get; }
            public Feature FeatureKey { get; }
            public bool State { get; }

            internal FeatureChangedEventArgs(string key, bool state)
            {
                // The conversion runs when the arguments are built, and the original text is kept
                // in FeatureKeyName.
                FeatureKey = key.ToFeature();
                FeatureKeyName = key;
                State = state;
            }
        }
    }

    public static class BuildDataExtensions
    {
        public static bool ShouldShowPopup(this BuildData buildData, string name)
        {
            return buildData.PopupsToBeShown.Contains(name);
        }

        public static void AddPopup(this BuildData buildData, string name)
        {
            if (!buildData.PopupsToBeShown.Contains(name))
            {
                buildData.PopupsToBeShown.Add(name);
            }
        }

        public static void RemovePopup(this BuildData buildData, string name)
        {
            if (buildData.PopupsToBeShown.Contains(name))
            {
                buildData.PopupsToBeShown.Remove(name);
            }
        }
    }
}
