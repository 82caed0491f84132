/*
 * Declares library lookups for versions, insert materials, application types, approvals and anchor
 * types, plus two ID mappings that each return a single int.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IOpenLibraryRepository
    {
        /// <summary>
        /// Omitting the table name passes "AnchorFamily".
        /// </summary>
        List<GetVersionView> GetVersion(string tableName="AnchorFamily");
        List<LoadAllInsertMaterialForPIRView> LoadAllInsertMaterialForPIR(int familyID);
        int GetACIChemicalIdForCompetitor(int brandId, int insertId, int aciChemicalId);
        int GetACIMechanicalEmbedmentIdForCompetitor(int brandId, int embedmentId);
        List<LoadApplicationTypesView> LoadApplicationTypes();
        List<LoadApprovalsOnAnchorGroupandAnchorTypeIDView> LoadApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId, string approvalIds, int approvalConditionId);
        /// <summary>
        /// Overloads the query above. A call with two ints binds here and returns
        /// LoadApprovalOnAnchorApprovalByAnchorView rows, while four arguments bind to the other.
        /// </summary>
        List<LoadApprovalOnAnchorApprovalByAnchorView> LoadApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId);
        List<LoadAnchorTypesOnAnchorGroupIdView> LoadAnchorTypesOnAnchorGroupId(int anchorGroupId);
    }
}
