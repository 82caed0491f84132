/*
 * Stores design-analytics rows, cached news-image rows and typed JSON text records through one
 * Entity Framework context. Each instance creates its own context from a shared connection string
 * and gets its logger from the service locator. Every method uses that context, so entities it
 * tracks and any changes not yet saved carry over from one call to the next. The design and news
 * methods catch exceptions, log them, and return false, null or an empty list; the JSON-record
 * methods other than SaveFailedRegistration let exceptions reach the caller. JSON records are
 * selected by their Type string, mostly compared in lower case, and matched to users by the Email
 * or PrimaryEmail property inside the stored JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public class AnalyticsRepository : IAnalyticsRepository
    {
        /// <summary>
        /// Every method shares this context, so entities loaded without AsNoTracking stay tracked
        /// and are saved by any later SaveChanges on this instance.
        /// </summary>
        private readonly AppDbContext _context;
        protected readonly IApplicationLogger Logger;

        public AnalyticsRepository()
        {
            _context = new AppDbContext(CommonDBHelper.ConnString);
            Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        /// <summary>
        /// Failures are logged and not rethrown, so the caller cannot tell whether the row was
        /// stored.
        /// </summary>
        public void InsertIntoDesignAnalyticsTable(string designFileId, string designFileName, string createdOn, string updatedOn, byte[] designFile, string fileAnalyticsID, int? isRead, string applicationName, bool isTesting, int triggerPoint, string designLanguage)
        {
            try
            {

                // Both timestamps must match the pattern exactly: two-digit month and day,
                // four-digit year, 24-hour time and an offset such as +02:00. The value is
                // converted to local time, and a mismatch throws FormatException, which the outer
                // catch logs.
                var parsedCreatedOn = DateTime.ParseExact(createdOn, "MM/dd/yyyy HH:mm:ss zzz", null);
                var parsedUpdatedOn = DateTime.ParseExact(updatedOn, "MM/dd/yyyy HH:mm:ss zzz", null);

                var designAnalyticsDataView = new GetDesignAnalyticsDataView
                {
                    UserId = string.Empty,
                    DesignFileId = designFileId ?? string.Empty,
                    DesignFileName = designFileName,
                    CreatedOn = parsedCreatedOn,
                    UpdatedOn = parsedUpdatedOn,
                    DesignFile = designFile,
                    IsRead = isRead,
                    FileAnalyticsID = fileAnalyticsID,
                    ApplicationName = applicationName ?? string.Empty,
                    CompareID = null,
                    IsTesting = isTesting,
                    TriggerPoint = triggerPoint,
                    DesignLanguage = designLanguage
                };

                _context.GetDesignAnalyticsDataViews.Add(designAnalyticsDataView);
                // If the save fails, the new entity is detached so the shared context does not try
                // to insert it again on the next SaveChanges. The rethrow then hands the error to
                // the outer catch for logging.
                try
                {
                    _context.SaveChanges();
                }
                catch
                {
                    _context.Entry(designAnalyticsDataView).State = EntityState.Detached;
                    throw;
                }

            }
            catch (Exception ex)
            {
                // Logs the full exception text including the stack trace, while the other handlers
                // log only the message.
                Logger.ErrorAsync("Error in InsertIntoDesignAnalyticsTable method: " + ex.ToString());
            }
        }
        /// <summary>
        /// Removes only the first row with this DesignFileId, so other rows with the same id
        /// remain. Returns true only when a row was found and the save succeeded.
        /// </summary>
        public bool DeleteFromDesignAnalytics(string designFileId)
        {
            bool isDeleted = false;
            try
            {
                var record = _context.GetDesignAnalyticsDataViews.FirstOrDefault(x => x.DesignFileId == designFileId);
                if (record != null)
                {
                    _context.GetDesignAnalyticsDataViews.Remove(record);
                    _context.SaveChanges();
                    isDeleted = true;
                    Logger.InfoAsync("Uploaded saved design file details to API, deleted these details from local SQLite DB.");
                }
                else
                {
                    Logger.InfoAsync("No record found with DesignFileId = " + designFileId + " for deletion.");
                }
            }
            catch (Exception ex)
            {
                // A failed delete returns false, the same result as when no row is found.
                isDeleted = false;
                Logger.ErrorAsync("Error in DeleteFromDesignAnalytics method: " + ex.Message);
            }
            return isDeleted;
        }

        public List<GetLatestNewsImagesView> GetLatestNewsImages()
        {
            try
            {
                // Returns active rows only, newest Modified first. AsNoTracking means edits to the
                // returned objects are not saved by later SaveChanges calls.
                return _context.GetLatestNewsImagesViews.AsNoTracking().Where(n => n.IsActive == true).OrderByDescending(n => n.Modified).ToList();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in GetLatestNewsImages method: " + ex.Message);
                return new List<GetLatestNewsImagesView>();
            }
        }

        /// <summary>
        /// Adds every item and saves them all with one SaveChanges, then returns the entire table,
        /// not just the new rows. Returns null for null or empty input and on any error.
        /// </summary>
        public List<GetLatestNewsImagesView> InsertIntoNewsTable(List<GetLatestNewsImagesView> newsData)
        {
            List<GetLatestNewsImagesView> dataList = new List<GetLatestNewsImagesView>();
            try
            {
                if (newsData != null && newsData.Count > 0)
                {
                    foreach (GetLatestNewsImagesView news in newsData)
                    {
                        _context.GetLatestNewsImagesViews.Add(news);
                    }
                    _context.SaveChanges();

                    // Reads all rows, including those that existed before this insert.
                    dataList = _context.GetLatestNewsImagesViews.ToList();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in InsertIntoNewsTable method: " + ex.Message);
                return null;

            }
            return dataList;
        }

        /// <summary>
        /// Changes only rows whose ID matches an incoming item; items with no matching row are
        /// skipped, not inserted. Returns the whole table as NewsData, or null for null or empty
        /// input or on error.
        /// </summary>
        public List<NewsData> UpdateLocalNewsData(List<NewsData> data)
        {
            try
            {
                // Rows are loaded with tracking so the property assignments below are picked up by
                // SaveChanges.
                var existingNews = _context.GetLatestNewsImagesViews.ToList();

                if (data != null && data.Count > 0)
                {
                    foreach (var news in data)
                    {
                        var existingDbNews = existingNews.FirstOrDefault(x => x.ID == news.id);
                        if (existingDbNews != null)
                        {
                            existingDbNews.Image = news.image;
                            existingDbNews.ImageName = news.imageName;
                            existingDbNews.Description = news.description;
                            existingDbNews.Region = news.region;
                            existingDbNews.Language = news.language;
                            existingDbNews.Sequence = news.sequence;
                            existingDbNews.IsActive = news.isActive;
                            existingDbNews.Modified = news.modified;
                            existingDbNews.ModifiedBy = news.modifiedBy;
                        }
                    }
                    _context.SaveChanges();

                    // ToList runs first, so the mapping to NewsData happens in memory on the
                    // loaded rows.
                    return _context.GetLatestNewsImagesViews.ToList().Select(x => new NewsData
                    {
                        id = x.ID,
                        image = x.Image,
                        imageName = x.ImageName,
                        description = x.Description,
                        region = x.Region,
                        language = x.Language,
                        sequence = x.Sequence,
                        isActive = x.IsActive,
                        modified = x.Modified,
                        modifiedBy = x.ModifiedBy
                    }).ToList();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in UpdateLocalNewsData method: " + ex.Message);
                return null;
            }

        }
        public List<JsonData> GetJsonData()
        {
            // Returns every JSON record untracked and has no error handling.
            return _context.Jsondata.AsNoTracking().ToList();
        }

        /// <summary>
        /// Maps each news row to NewsData with newsImageAdded set to true. modifiedBy is not copied
        /// and keeps its default value.
        /// </summary>
        public List<NewsData> DatasetToList()
        {
            try
            {
                var loadNewsImages = _context.GetLatestNewsImagesViews.AsNoTracking().ToList();
                // An empty table yields null rather than an empty list.
                if (loadNewsImages?.Count > 0)
                {
                    var newsData = loadNewsImages.Select(v => new NewsData
                    {
                        id = v.ID,
                        image = v.Image,
                        imageName = v.ImageName,
                        description = v.Description,
                        region = v.Region,
                        language = v.Language,
                        sequence = v.Sequence,
                        isActive = v.IsActive,
                        modified = v.Modified,
                        newsImageAdded = true
                    }).ToList();

                    return newsData;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Conversion errors are logged as warnings, not errors.
                Logger.WarningAsync($"Error while converting dataset to list for news Images: Exception:  {ex}");
                return null;
            }
        }
        public JsonData GetJsonData(string type)
        {
            // Returns the most recent record of this type by CreatedOn, ignoring case, or null if
            // there is none.
            return _context.Jsondata.AsNoTracking().Where(x => x.Type.ToLower() == type.ToLower()).OrderByDescending(y => y.CreatedOn).FirstOrDefault();
        }

        /// <summary>
        /// Always inserts a new row and never updates one. CreatedOn is in UTC and ModifiedOn
        /// starts as null.
        /// </summary>
        public void AddJsonData(string jsonString, string type, string modifiedBy = null, string templateType = null)
        {
            JsonData jsonData = new JsonData
            {
                JsonDataString = jsonString,
                Type = type,
                CreatedOn = DateTime.UtcNow,
                ModifiedOn = null,
                ModifiedBy = modifiedBy,
                TemplateType = templateType

            };
            _context.Jsondata.Add(jsonData);
            _context.SaveChanges();

        }

        /// <summary>
        /// Loads every record of the type and parses each one's JSON. Returns the first, in load
        /// order, whose Email or PrimaryEmail equals the given email, or null when none matches.
        /// </summary>
        public JsonData GetJsonDataByEmail(string type, string email)
        {
            var records = _context.Jsondata.Where(d => d.Type.ToLower() == type.ToLower()).ToList();

            foreach (var record in records)
            {
                dynamic parsed = JsonConvert.DeserializeObject(record.JsonDataString);
                if (parsed?.Email == email || parsed.PrimaryEmail == email)
                {
                    return record;
                }
            }

            return null;
        }
        /// <summary>
        /// Loads the records matching both id and type. For each one, if the email in its stored
        /// JSON equals the email in the new JSON, the record is overwritten; otherwise a new record
        /// holding the new JSON is added. For example, if a stored record has email A and the new
        /// JSON has B, the record stays as it is and a second record with B is inserted. If no
        /// record matches id and type, nothing changes.
        /// </summary>
        public void UpdateJsonData(int id, string type, string newJsonString, string modifiedBy = null)
        {
            var jsonData = _context.Jsondata
                .Where(d => d.Id == id && d.Type.ToLower() == type.ToLower()).ToList();

            // Throws if the text is not a JSON object, and the exception reaches the caller.
            var newJson = Newtonsoft.Json.Linq.JObject.Parse(newJsonString);
            var newEmail = GetEmail(newJson);

            // JSON with neither Email nor PrimaryEmail is ignored entirely.
            if (string.IsNullOrEmpty(newEmail)) return;

            foreach (var existing in jsonData)
            {
                var existingJson = Newtonsoft.Json.Linq.JObject.Parse(existing.JsonDataString);
                var existingEmail = GetEmail(existingJson);

                if (existingEmail == newEmail)
                {
                    // Update existing user data
                    existing.JsonDataString = newJsonString;
                    existing.ModifiedOn = DateTime.UtcNow;
                    existing.ModifiedBy = modifiedBy;
                }
                else
                {
                    // Add as a new entry if email does not match
                    var newData = new JsonData
                    {
                        JsonDataString = newJsonString,
                        Type = type,
                        CreatedOn = DateTime.UtcNow,
                        ModifiedOn = null,
                        ModifiedBy = modifiedBy
                    };

                    _context.Jsondata.Add(newData);
                }
                // Changes are saved after each record rather than once at the end.
                _context.SaveChanges();
            }
        }

        public void SaveFailedRegistration(object model, string errorMessage)
        {
            try
            {
                // Timestamp uses local time, while the CreatedOn that AddJsonData sets is UTC.
                var jsonEntry = JsonConvert.SerializeObject(new
                {
                    Model = model,
                    Error = errorMessage,
                    Timestamp = DateTime.Now
                });

                AddJsonData(jsonEntry, "IDPRegistrationInfo");
            }
            catch (Exception ex)
            {
                // Logs the error so that a failure here never reaches the caller.
                Logger.ErrorAsync($"Failed to log failed registration to JsonData: {ex.Message}", ex);
            }
        }

        public List<JsonData> GetAllFailedRegistrations()
        {
            // Unlike the other lookups, the type is compared without ToLower. Results are oldest
            // first and tracked.
            var failedRegistrations = _context.Jsondata.Where(d => d.Type == "IDPRegistrationInfo").OrderBy(d => d.CreatedOn).ToList();
            return failedRegistrations;
        }

        /// <summary>
        /// Does nothing if no record has this id. Errors reach the caller.
        /// </summary>
        public void DeleteJsonDataById(int id)
        {
                var record = _context.Jsondata.FirstOrDefault(d => d.Id == id);
                if (record != null)
                {
                    _context.Jsondata.Remove(record);
                    _context.SaveChanges();
                }
        }

        /// <summary>
        /// Overwrites the JSON of every record matching id and type, with no email check, unlike
        /// UpdateJsonData.
        /// </summary>
        public void UpdateJsonDataForLangSettings(int id, string type, string newJsonString, string modifiedBy = null)
        {
                var jsonDataList = _context.Jsondata.Where(d => d.Id == id && d.Type.ToLower() == type.ToLower()).ToList();

                foreach (var jsonData in jsonDataList)
                {
                    jsonData.JsonDataString = newJsonString;
                    jsonData.ModifiedOn = DateTime.UtcNow;
                    jsonData.ModifiedBy = modifiedBy;
                    _context.SaveChanges();
                }
        }

        /// <summary>
        /// Updates only the newest record for this type and template type, both compared in lower
        /// case. Nothing happens when there is no match.
        /// </summary>
        public void UpdateDesign(string type, string newJsonString, string modifiedBy = null, string templateType = "user")
        {
            var jsonData = _context.Jsondata
                      .Where(d => d.Type.ToLower() == type.ToLower() && d.TemplateType.ToLower() == templateType.ToLower())
                      .OrderByDescending(y => y.CreatedOn)
                      .FirstOrDefault();

            if (jsonData != null)
            {
                jsonData.JsonDataString = newJsonString;
                jsonData.ModifiedOn = DateTime.UtcNow;
                jsonData.ModifiedBy = modifiedBy;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns Email unless it is missing or empty, otherwise PrimaryEmail, or null if neither
        /// exists. For example, {"Email":"","PrimaryEmail":"p"} gives "p".
        /// </summary>
        private static string GetEmail(JObject json)
        {
            var email = json["Email"]?.ToString();
            return string.IsNullOrEmpty(email) ? json["PrimaryEmail"]?.ToString() : email;
        }
    }
}
