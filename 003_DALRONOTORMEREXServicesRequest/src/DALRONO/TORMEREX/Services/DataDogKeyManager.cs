/*
 * Loads the DataDog API key into DataDogConfig.ApiKey, preferring a stored encrypted copy and
 * fetching a new key over the network only when none is stored. InitializeKey reads the
 * "DataDog-API-Key" JSON record, decrypts its "Key" entry, or else fetches, encrypts, stores and
 * applies a fresh key.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Services
{
    public class DataDogKeyManager
    {
        private readonly JsonDataRepository _repo;

        public DataDogKeyManager(JsonDataRepository repo)
        {
            _repo = repo ?? throw new ArgumentNullException(nameof(repo));
        }

        public async Task InitializeKey()
        {
            var dataFromDb = _repo.GetJsonData("DataDog-API-Key");
            // A missing record, empty JSON or a dictionary without "Key" all fall through to the
            // fetch path.
            if (dataFromDb != null && !string.IsNullOrEmpty(dataFromDb.JsonDataString))
            {
                var existingKey = JsonConvert.DeserializeObject<Dictionary<string, string>>(dataFromDb.JsonDataString);
                if (existingKey != null && existingKey.ContainsKey("Key"))
                {
                    DataDogConfig.ApiKey = CryptInformation.DecryptInfo(existingKey["Key"]);
                    return;
                }
            }

            // With no stored key and no connection, the method returns without setting ApiKey or
            // throwing.
            if (Utilities.IsActiveInternetConnection())
            {
                var requestHandler = new RequestHandler();
                var apiKey = await requestHandler.FetchKeyFromApiAsync("SecretValue"); ;

                if (!string.IsNullOrEmpty(apiKey))
                {
                    // Only the encrypted form is persisted, while the plain key is kept in
                    // DataDogConfig.
                    var encryptedKeyData = new
                    {
                        Key = CryptInformation.EncryptInfo(apiKey)
                    };

                    string updatedJson = JsonConvert.SerializeObject(encryptedKeyData);
                    _repo.AddOrUpdateJson(updatedJson, "DataDog-API-Key");
                    DataDogConfig.ApiKey = apiKey; // Ensure logger gets updated too
                }
                else
                {
                    // An empty fetch result while online is fatal, so callers must handle this
                    // exception.
                    throw new Exception("Failed to retrieve DataDog API key from API.");
                }
            }
        }
    }
}
