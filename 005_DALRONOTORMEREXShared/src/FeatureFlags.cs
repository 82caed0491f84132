/*
 * Reads the masonry module switch from app settings and rejects the CMU wall design preset while
 * the module is off.
 */
using System.Configuration;

namespace DALRONO.TORMEREX.Shared
{
    public static class FeatureFlags
    {
        public static bool IsMasonryModuleEnabled
        {
            get
            {
                bool isEnabled;
                // A missing or unparsable value counts as disabled.
                return bool.TryParse(ConfigurationManager.AppSettings["IsMasonryModuleEnabled"], out isEnabled) && isEnabled;
            }
        }
        public static void ValidateDesignPreset(DesignPresets designPreset)
        {
            if (!IsMasonryModuleEnabled && designPreset == DesignPresets.CMUWall)
            {
                throw new MasonryModuleUnavailableException();
            }
        }
    }
}
