/*
 * Contract for a repository that writes and deletes design analytics records, reads and stores
 * news data, and keeps JsonData records found by type, email or id, including failed registrations
 * and language settings.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IAnalyticsRepository
    {
        /// <summary>
        /// Dates arrive as strings and isRead as an optional int, so callers format them before the
        /// call.
        /// </summary>
        void InsertIntoDesignAnalyticsTable(string designFileId,
            string designFileName,
            string createdOn,
            string updatedOn, byte[] designFile,
            string fileAnalyticsID, int? isRead,
            string applicationName, bool isTesting,
            int triggerPoint, string designLanguage);

        bool DeleteFromDesignAnalytics(string designFileId);

        List<GetLatestNewsImagesView> GetLatestNewsImages();

        List<GetLatestNewsImagesView> InsertIntoNewsTable(List<GetLatestNewsImagesView> newsData);
        
        List<NewsData> UpdateLocalNewsData(List<NewsData> data);

        List<NewsData> DatasetToList();

        JsonData GetJsonDataByEmail(string type, string email);

        void UpdateJsonData(int id, string type, string newJsonString, string modifiedBy = null);

        JsonData GetJsonData(string type);

        void AddJsonData(string jsonString, string type, string modifiedBy = null, string templateType = null);

        void DeleteJsonDataById(int id);

        List<JsonData> GetAllFailedRegistrations();

        /// <summary>
        /// Takes the model as object, so any type can be passed along with the error text.
        /// </summary>
        void SaveFailedRegistration(object model, string errorMessage);

        void UpdateJsonDataForLangSettings(int id, string type, string newJsonString, string modifiedBy = null);
        
        /// <summary>
        /// Overload without a type filter; it returns a list instead of a single JsonData.
        /// </summary>
        List<JsonData> GetJsonData();
    }
}
