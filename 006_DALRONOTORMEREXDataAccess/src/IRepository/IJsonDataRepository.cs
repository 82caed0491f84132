/*
 * Declares storage for JSON text records looked up by a type string, alone or with an email, plus
 * deletion by int ID, a failed-registration log and a design analytics table.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IJsonDataRepository
    {
        void AddOrUpdateJson(string jsonString, string type);
        JsonData GetJsonData(string type);
        JsonData GetJsonDataByEmail(string type, string email);

        /// <summary>
        /// Accepts any object as the model, so no compile-time type check applies. Failures are
        /// read back as JsonData rows.
        /// </summary>
        void SaveFailedRegistration(object model, string errorMessage);
        List<JsonData> GetAllFailedRegistrations();

        void DeleteJsonDataById(int id);

        List<GetDesignAnalyticsDataView> GetDesignAnalyticsData();

        bool DeleteFromDesignAnalytics(string designFileId);
        /// <summary>
        /// isRead is a nullable int, the dates are passed as strings, and the design file as raw
        /// bytes.
        /// </summary>
        void InsertIntoDesignAnalyticsTable(string userId, string designFileId, string designFileName, string createdOn,string updatedOn, byte[] designFile,string fileAnalyticsID, int? isRead,string applicationName, bool isTesting,int triggerPoint,string designLanguage);
        void UpdateJsonDataForLangSettings(int id, string type, string newJsonString, string modifiedBy = null);
    }
}
