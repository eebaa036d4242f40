/*
 * Links Feature enum values to the upper snake-case keys that BuildData uses for feature flags.
 * Checks, forced enables and forced disables all convert the enum name with ToSnakeCase first.
 * FromSnakeCase goes the other way: it title-cases a key and parses it, and falls back to
 * comparing each enum value's key. GetFeatureDetail reads the FeatureDetailAttribute from the enum
 * field by reflection.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Lanmerix.Mobile.Common
{
    public static class FeatureExtension
    {
        public static bool IsEnabled(this Feature feature)
        {
            string key = ToSnakeCase(feature);

            return BuildData.Instance.IsFeatureEnabled(key);
        }

        public static Feature ToFeature(this string featureSnakeCase)
        {            
            return FromSnakeCase(featureSnakeCase);
        }

        public static void Enable(this Feature feature)
        {
            string key = ToSnakeCase(feature);

            BuildData.Instance.ForceEnableFeature(key);
        }

        public static void Disable(this Feature feature)
        {
            string key = ToSnakeCase(feature);

            BuildData.Instance.ForceDisableFeature(key);
        }

        /// <summary>
        /// Iterates BuildData's own list of feature keys, not the Feature enum.
        /// </summary>
        public static void EnableAllFeatures()
        {
            foreach (var feature in BuildData.Instance.Features)
            {
                BuildData.Instance.ForceEnableFeature(feature);
            }
        }

        public static void DisableAllFeatures()
        {
            foreach (var feature in BuildData.Instance.Features)
            {
                BuildData.Instance.ForceDisableFeature(feature);
            }
        }

        /// <summary>
        /// Returns null when the field has no FeatureDetailAttribute, or when reflection finds more
        /// than one and throws AmbiguousMatchException.
        /// </summary>
        public static FeatureDetailAttribute GetFeatureDetail(this Feature feature)
        {
            try
            {
                var featureTypeInfo = typeof(Feature).GetTypeInfo();
                var memberInfo = featureTypeInfo.GetDeclaredField(feature.ToString());
                return memberInfo.GetCustomAttribute<FeatureDetailAttribute>();
            }
            catch (AmbiguousMatchException)
            {
                return null;
            }            
        }

        /// <summary>
        /// Utility function to transate enum values into snake case at runtime
        /// </summary>
        /// <example>
        /// Samples:
        /// 
        /// DirectDebit ---> DIRECT_DEBIT
        /// DirectDebitChange ---> DIRECT_DEBIT_CHANGE
        /// AdjustPlan ---> ADJUST_PLAN
        /// </example>
        /// <param name="feature">input enum</param>
        /// <returns>Generated snake case string</returns>
        public static string ToSnakeCase(Feature feature)
        {
            // Each capital after the first character gains a leading underscore, and then the
            // whole string is uppercased. For example, NMA_C4 becomes N_M_A__C4, since the
            // existing underscore is kept beside the new one.
            return string.Concat(feature.ToString().ToCharArray().Select(SnakeCaseChar)).ToUpperInvariant();
        }

        /// <summary>
        /// Keeps the first letter of each run of letters upper, lowers the rest, and then drops
        /// underscores: "ADJUST_PLAN" gives "Adjust_Plan" and then "AdjustPlan". Any non-letter,
        /// digits included, starts a new word, so "AB2CD" gives "Ab2Cd".
        /// </summary>
        private static string FromSnakeCaseToTitleCase(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            var chars = s.ToUpperInvariant().ToCharArray();
            var startOfWord = false;

            for (var i = 0; i < chars.Length; i++)
            {
                var thisChar = chars[i];
                var isLetter = char.IsLetter(thisChar);

                if (startOfWord == false)
                {
                    if (isLetter)
                    {
                        startOfWord = true;
                    }

                    continue;
                }

                if (isLetter)
                {
                    chars[i] = char.ToLowerInvariant(thisChar);
                }
                else
                {
                    startOfWord = false;
                }
            }

            return new string(chars).Replace("_", "");
        }

        public static Feature FromSnakeCase(string feature)
        {
            // The two-argument TryParse is case-sensitive, which is why the key is first rebuilt
            // in the enum's exact casing.
            if (Enum.TryParse(FromSnakeCaseToTitleCase(feature), out Feature actualFeature))
            {
                return actualFeature;
            }

            // A name with an underscore or a digit after a capital (OneClickRedirect_108701, NMA_C4)
            // does not title-case back; it is known by the key IsEnabled reads, its ToSnakeCase form.
            foreach (var candidate in Enum.GetValues<Feature>())
            {
                if (ToSnakeCase(candidate) == feature)
                    return candidate;
            }
            
            throw new ArgumentException("Cannot parse feature key '" + feature + "' into an actual feature enum -- is this a typo?");
        }
        
        /// <summary>
        /// Called through Select's index overload; index 0 is skipped so the leading capital gets
        /// no underscore.
        /// </summary>
        private static string SnakeCaseChar(char c, int i)
        {
            return i > 0 && char.IsUpper(c) ? $"_{c}" : c.ToString();
        }
    }
}
