/*
 * Declares culture-based localization lookups. Two return whole string-to-string dictionaries for
 * a culture, one returns a single string by culture and label name, and two look up rows by a data
 * value string.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface ILocalizationRepository
    {
        Dictionary<string, string> LoadAllLocalizedErrorMessages(Cultures currentCulture);
        Dictionary<string, string> LoadAllLocalizedLabels(Cultures currentCulture);

        List<LoadDataToTraslateView> LoadDataToTraslate(string dataValue);

        List<LoadDataToTraslateToCultureView> LoadDataToTraslateToCulture(string DataValue);
        string LoadSelectedLocalizedErrorMessages(Cultures currentCulture, string lableName);
    }
}
