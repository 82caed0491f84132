/*
 * Gives the identity-provider flow one entry point to the JSON data repository, which is resolved
 * from the service locator in the constructor and kept for the instance's lifetime. Most methods
 * pass straight through to the repository. IsApplicationProfileValid reads the stored
 * ApplicationProfile record, fills empty profile fields on Globals.Default from it, and reports
 * whether the record carries both a primary email and an id.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    public class AzureIDPProcessLogic
    {
        #region Properties

        private readonly IJsonDataRepository _jsonDataRepository;

        #endregion

        #region Constructor

        public AzureIDPProcessLogic()
        {
            _jsonDataRepository = ServiceLocator.GetRequiredService<IJsonDataRepository>();
        }
        #endregion

        #region Public Methods

        public JsonData GetJsonDataByEmail(string type, string email)
        {
            return _jsonDataRepository.GetJsonData(type);
            
        }
        public void DeleteJsonbyId(int id)
        {
            _jsonDataRepository.DeleteJsonDataById(id);
        }

        public void InsertIDPRegistration( string jsonUserIDPInfo, string type)
        {
            _jsonDataRepository.AddOrUpdateJson(jsonUserIDPInfo, type);
        }


        public void SaveFailedRegistration(object model, string errorMessage)
        {
            _jsonDataRepository.SaveFailedRegistration(model, errorMessage);
        }
        public List<JsonData> GetAllFailedRegistrations()
        {
            return _jsonDataRepository.GetAllFailedRegistrations();
        }

        public bool IsApplicationProfileValid()
        {
            try
            {
                // A missing record or an empty JSON string skips straight to returning false.
                var jsonData = _jsonDataRepository.GetJsonData("ApplicationProfile");
                if (jsonData != null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                {
                    var profile = JsonConvert.DeserializeObject<ApplicationProfile>(jsonData.JsonDataString);
                    // Stored values fill only fields that are still null, so a profile already
                    // held in Globals.Default is not overwritten; a null FirstName decides for
                    // both name parts.
                    if (Globals.Default?.ProfileInformation?.PrimaryEmail == null)
                    {
                        Globals.Default.ProfileInformation.PrimaryEmail = profile?.PrimaryEmail;
                    }
                    if (Globals.Default?.ProfileInformation?.Id == null)
                    {
                        Globals.Default.ProfileInformation.Id = profile?.Id;
                    }
                    if (Globals.Default?.ProfileInformation?.FirstName == null)
                    {
                        Globals.Default.ProfileInformation.FirstName = profile?.FirstName;
                        Globals.Default.ProfileInformation.LastName = profile?.LastName;
                    }

                    // Whitespace-only values count as missing; an id of " " makes the profile
                    // invalid even if it was copied into Globals.
                    return !string.IsNullOrWhiteSpace(profile?.PrimaryEmail) &&
                           !string.IsNullOrWhiteSpace(profile?.Id);
                }
            }
            catch (Exception ex)
            {
                // Parse and repository errors are written to the console and end as false.
                Console.WriteLine("[AzureIDPProcessLogic] Failed to validate ApplicationProfile: " + ex.Message);
            }
            return false;
        }
        #endregion


    }

}
