/*
 * Builds culture-specific dictionaries of labels and error messages, and searches translation
 * views, all through one AppDbContext per instance. The two dictionary loaders read every row
 * untracked and pick the column for the requested culture, falling back to English when it is
 * null. They keep the first row for each name and log any failure rather than throwing, returning
 * whatever was collected. LoadSelectedLocalizedErrorMessages leaves the culture choice to
 * Utility.GetLocalizedName.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.Repository
{
    public class LocalizationRepository : ILocalizationRepository
    {
        private readonly AppDbContext _context;
        protected readonly IApplicationLogger Logger;

        public LocalizationRepository()
        {
            _context = new AppDbContext(CommonDBHelper.ConnString);
            // The logger is always resolved here, so the catch blocks call it without a null
            // check.
            Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        /// <summary>
        /// Loads all localized labels as a dictionary: key = LabelName, value = LocalizedLabelName
        /// </summary>
        public Dictionary<string, string> LoadAllLocalizedLabels(Cultures currentCulture)
        {
            // Returned even after an error, so callers get an empty or partly filled dictionary
            // rather than an exception.
            var labelsDict = new Dictionary<string, string>();

            try
            {
                var records = _context.GetLocalizedLabelViews.AsNoTracking().ToList();

                foreach (var item in records)
                {
                    // Default to English
                    string localizedName = item.LabelLocalName_English;

                    // A null culture column falls back to English. For example, a row with French
                    // null and English "Save" maps to "Save" under Cultures.French.
                    switch (currentCulture)
                    {
                        case Cultures.French:
                            localizedName = item.LabelLocalName_French ?? item.LabelLocalName_English;
                            break;
                        case Cultures.Spanish:
                            localizedName = item.LabelLocalName_Spanish ?? item.LabelLocalName_English;
                            break;
                        case Cultures.German:
                            localizedName = item.LabelLocalName_German ?? item.LabelLocalName_English;
                            break;
                        case Cultures.English:
                        // Cultures values not listed above also get English.
                        default:
                            localizedName = item.LabelLocalName_English;
                            break;
                    }

                    // Of rows sharing a LabelName, only the first read is kept; skipping the later
                    // ones stops Add from throwing on a duplicate key.
                    if (!labelsDict.ContainsKey(item.LabelName))
                    {
                        labelsDict.Add(item.LabelName, localizedName);
                    }
                }
                if (labelsDict.Count < 1)
                {
                    // Thrown only to reach the catch below, so an empty view is logged as an error
                    // while the empty dictionary is still returned.
                    throw new ApplicationException("Unable to Load Localized Labels.");
                    
                }              
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Getting Error while executing LoadAllLocalizedLabels method", ex);
            }


            return labelsDict;
        }

        public Dictionary<string, string> LoadAllLocalizedErrorMessages(Cultures currentCulture)
        {
            var loadErMessageDict = new Dictionary<string, string>();
            try
            {
                // Same pattern as the labels loader, but the English fallback is
                // ErrorMessageLocalName and keys are ErrorMessageName.
                var results = _context.GetLocalizedErrorMessageViews.AsNoTracking().ToList();
                foreach (var item in results)
                {
                    string localizedName = item.ErrorMessageLocalName;
                    switch (currentCulture)
                    {
                        case Cultures.French:
                            localizedName = item.French ?? item.ErrorMessageLocalName;
                            break;
                        case Cultures.Spanish:
                            localizedName = item.Spanish ?? item.ErrorMessageLocalName;
                            break;
                        case Cultures.German:
                            localizedName = item.German ?? item.ErrorMessageLocalName;
                            break;
                        case Cultures.English:
                        default:
                            localizedName = item.ErrorMessageLocalName;
                            break;
                    }
                    if (!loadErMessageDict.ContainsKey(item.ErrorMessageName))
                    {
                        loadErMessageDict.Add(item.ErrorMessageName, localizedName);
                    }

                }
                if (loadErMessageDict.Count < 1)
                {
                    throw new ApplicationException("Unable to Load Localized ErrorMessages.");
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Unable to load LoadAllLocalizedErrorMessages", ex);
            }

            return loadErMessageDict;

        }


        public List<LoadDataToTraslateToCultureView> LoadDataToTraslateToCulture(string DataValue)
        {
            // A row matches when any of the four language columns contains DataValue as a
            // substring, so a short value can match many rows.
            return _context.LoadDataToTraslateToCultureViews.Where(x => x.English.Contains(DataValue) || x.French.Contains(DataValue) || x.German.Contains(DataValue) || x.Spanish.Contains(DataValue)).ToList();
        }

        public List<LoadDataToTraslateView> LoadDataToTraslate(string dataValue)
        {
            return _context.LoadDataToTraslateViews.Where(x => x.English.Contains(dataValue) || x.French.Contains(dataValue) || x.German.Contains(dataValue) || x.Spanish.Contains(dataValue)).ToList();
        }

        public string LoadSelectedLocalizedErrorMessages(Cultures currentCulture, string lableName)
        {
            // An unmatched lableName leaves result null, and that null is passed on to
            // Utility.GetLocalizedName with the culture.
            var resultQueryData = _context.LoadSelectedLocalizedErrorMessagesViews.Where(x => x.ErrorMessageName == lableName).ToList();
            var result = resultQueryData?.FirstOrDefault();

            var localErrorMsg = Utility.GetLocalizedName(result, currentCulture);
            return localErrorMsg;
        }
    }
}
