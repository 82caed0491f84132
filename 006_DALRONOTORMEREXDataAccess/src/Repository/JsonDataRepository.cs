/*
 * Stores and reads JSON text rows and design analytics rows through one context created per
 * instance from JsonDataDBHelper.ConnString. Write methods change tracked entities and call
 * SaveChanges on that shared context, so anything left pending by one call is flushed by the next.
 * Read methods use AsNoTracking so returned objects are not written back. When skipLogger is set
 * the logger stays null, and every log call uses ?. to allow that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Data.Entity;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.DataAccess.Repository
{
    public class JsonDataRepository : IJsonDataRepository
    {
        protected readonly IApplicationLogger _logger;
        /// <summary>
        /// One context for the lifetime of the repository; tracked entities and pending changes
        /// carry over between method calls.
        /// </summary>
        private readonly JsonDataDbContext _context;

        public JsonDataRepository(bool skipLogger = false)
        {
            _context = new JsonDataDbContext(JsonDataDBHelper.ConnString);
            if (!skipLogger)
            {
                _logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }
        }

        /// <summary>
        /// Upserts by Type: the first row whose Type equals type ignoring case is overwritten in
        /// place, otherwise a new row is inserted. For example, with a stored row of Type
        /// "Settings", passing "settings" updates that row rather than adding a second one.
        /// </summary>
        public void AddOrUpdateJson(string jsonString, string type)
        {
            var existingRecord = _context.JsonDatas.FirstOrDefault(x => x.Type.ToLower() == type.ToLower());

            if (existingRecord != null)
            {
                // Update existing record
                existingRecord.JsonDataString = jsonString;
                existingRecord.ModifiedOn = DateTime.Now;
            }
            else
            {
                // Insert new record
                var newRecord = new JsonData
                {
                    JsonDataString = jsonString,
                    Type = type,
                    CreatedOn = DateTime.Now,
                    ModifiedOn = DateTime.Now
                };
                _context.JsonDatas.Add(newRecord);
            }

            // One SaveChanges covers both branches; the update branch needs no Add because
            // existingRecord is already tracked by _context.
            _context.SaveChanges();
        }
        /// <summary>
        /// Gets the stored JSON data of the given type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public JsonData GetJsonData(string type)
        {
            // Returns null when no Type matches; edits to the returned entity are not saved by
            // later SaveChanges calls here.
            return _context.JsonDatas.AsNoTracking().Where(x => x.Type.ToLower() == type.ToLower()).FirstOrDefault();
        }

        /// <summary>
        /// Gets the stored JSON data of the given type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        public JsonData GetJsonDataByEmail(string type, string email)
        {
            // The email argument is not used, so this returns the same row as GetJsonData.
            return GetJsonData(type);
        }

        public void SaveFailedRegistration(object model, string errorMessage)
        {
            try
            {
                var json = JsonConvert.SerializeObject(new
                {
                    ModelData = model,
                    ErrorMessage = errorMessage,
                    Timestamp = DateTime.Now
                });

                // AddOrUpdateJson updates the first row with this Type if one exists, so each call
                // replaces the previous failure's JSON instead of adding a row.
                AddOrUpdateJson(json, "IDPRegistrationInfo");
            }
            catch (Exception ex)
            {
                // Serialization and database errors are logged and swallowed, so callers never get
                // an exception from this method.
                _logger?.ErrorAsync("Failed to log failed registration to JsonData: " + ex.Message, ex);
            }
        }

        public List<JsonData> GetAllFailedRegistrations()
        {
            // Type is compared exactly here, not through ToLower, and rows come back oldest first.
            return _context.JsonDatas
                .AsNoTracking()
                .Where(j => j.Type == "IDPRegistrationInfo")
                .OrderBy(j => j.CreatedOn)
                .ToList();
        }

        public void DeleteJsonDataById(int id)
        {
            var record = _context.JsonDatas.FirstOrDefault(d => d.Id == id);
            if (record != null)
            {
                _context.JsonDatas.Remove(record);
                _context.SaveChanges();
            }
        }

        public List<GetDesignAnalyticsDataView> GetDesignAnalyticsData()
        {
            return _context.GetDesignAnalyticsDataViews.AsNoTracking().ToList();
        }

        public void InsertIntoDesignAnalyticsTable(string userId, string designFileId, string designFileName, string createdOn, string updatedOn, byte[] designFile, string fileAnalyticsID, int? isRead, string applicationName, bool isTesting, int triggerPoint, string designLanguage)
        {
            try
            {
                // Both strings must be month/day/year, 24-hour time and an offset such as +02:00,
                // with separators from the current culture because the provider is null. Any other
                // shape throws FormatException, which the outer catch logs, so nothing is
                // inserted.
                DateTime createdOnDt = DateTime.ParseExact(createdOn, "MM/dd/yyyy HH:mm:ss zzz", null);
                DateTime updatedOnDt = DateTime.ParseExact(updatedOn, "MM/dd/yyyy HH:mm:ss zzz", null);

                // Create a new instance of DesignAnalyticsData
                var designData = new GetDesignAnalyticsDataView
                {
                    UserId = userId,
                    DesignFileId = designFileId ?? string.Empty,
                    DesignFileName = designFileName,
                    CreatedOn = createdOnDt,
                    UpdatedOn = updatedOnDt,
                    DesignFile = designFile,
                    IsRead = isRead,
                    FileAnalyticsID = fileAnalyticsID,
                    ApplicationName = applicationName ?? string.Empty,
                    CompareID = null,
                    IsTesting = isTesting,
                    TriggerPoint = triggerPoint,
                    DesignLanguage = designLanguage
                };

                // Null designFileId and applicationName were replaced by empty strings above, and
                // CompareID is always null.
                _context.GetDesignAnalyticsDataViews.Add(designData);

                // Save changes 
                int rowsAffected;
                try
                {
                    rowsAffected = _context.SaveChanges();
                }
                catch
                {
                    // A failed save would leave the row Added on the long-lived context, to be
                    // retried by the next SaveChanges from any method; detaching drops it before
                    // the exception reaches the outer catch.
                    _context.Entry(designData).State = EntityState.Detached;
                    throw;
                }
                _logger?.InfoAsync($"Inserted into DesignAnalyticsData table. Rows affected: {rowsAffected}");
            }
            catch (Exception ex)
            {
                // Every failure ends as a log entry; the method returns normally whether or not
                // the row was stored.
                _logger?.ErrorAsync("Error in InsertIntoDesignAnalyticsTable method: " + ex);
            }
        }

        /// <summary>
        /// Returns true only when a row with this DesignFileId was found, removed and saved. Only
        /// the first match is removed, and a missing row or any exception gives false.
        /// </summary>
        public bool DeleteFromDesignAnalytics(string designFileId)
        {
            bool deleted = false;
            try
            {
                var record = _context.GetDesignAnalyticsDataViews.FirstOrDefault(x => x.DesignFileId == designFileId);
                if (record != null)
                {
                    _context.GetDesignAnalyticsDataViews.Remove(record);
                    // Save changes to the context
                    _context.SaveChanges();
                    deleted = true;
                    _logger?.InfoAsync("Uploaded saved design file details to API, deleted these details from local SQLite DB.");
                }
                else
                {
                    _logger?.InfoAsync($"No record found with DesignFileId = {designFileId} for deletion.");
                }
            }
            catch (Exception ex)
            {
                deleted = false;
                _logger?.ErrorAsync("Error in DeleteFromDesignAnalytics method: " + ex.Message);
            }

            return deleted;
        }

        /// <summary>
        /// Every row matching both id and type, ignoring case, gets the new JSON and a UTC
        /// ModifiedOn, while AddOrUpdateJson stamps local time. If no row matches, nothing changes.
        /// </summary>
        public void UpdateJsonDataForLangSettings(int id, string type, string newJsonString, string modifiedBy = null)
        {
            var jsonDataRecords = _context.JsonDatas.Where(d => d.Id == id && d.Type.ToLower() == type.ToLower()).ToList();

            foreach (var item in jsonDataRecords)
            {
                item.JsonDataString = newJsonString;
                item.ModifiedOn = DateTime.UtcNow;
                item.ModifiedBy = modifiedBy;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Always inserts, even when rows of this Type already exist; ModifiedOn stays null until
        /// an update.
        /// </summary>
        public void AddJsonData(string jsonString, string type, string modifiedBy = null, string templateType = null)
        {
            var newEntry = new JsonData
            {
                JsonDataString = jsonString,
                Type = type,
                CreatedOn = DateTime.UtcNow,
                ModifiedOn = null,
                ModifiedBy = modifiedBy,
                TemplateType = templateType
            };

            _context.JsonDatas.Add(newEntry);
            _context.SaveChanges();
        }

        public void UpdateDesign(string type, string newJsonString, string modifiedBy = null, string templateType="user")
        {
            // Among rows matching type and templateType, both ignoring case, the newest by
            // CreatedOn is updated, since AddJsonData can leave several rows of one Type. If none
            // match, nothing is inserted or saved.
            var jsonDataRecord = _context.JsonDatas.Where(d => d.Type.ToLower() == type.ToLower() && d.TemplateType.ToLower()==templateType.ToLower()).OrderByDescending(y => y.CreatedOn).FirstOrDefault();

            if (jsonDataRecord != null)
            {
                jsonDataRecord.JsonDataString = newJsonString;
                jsonDataRecord.ModifiedOn = DateTime.UtcNow;
                jsonDataRecord.ModifiedBy = modifiedBy;
                _context.SaveChanges();
            }         
        }
    }
}
