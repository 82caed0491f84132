/*
 * Reads anchor library lookup data from database views: version rows per table, insert materials
 * per family, application types, anchor types and approvals per anchor group and type, and id
 * pairs that translate chemical and embedment ids between brand 1 and other brands. Each instance
 * owns one AppDbContext built from CommonDBHelper.ConnString and a logger resolved from
 * ServiceLocator in the constructor. A filter argument of 0 means no filter in the approval and
 * anchor type queries. Two methods catch exceptions, log them and return a fallback value instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    public class OpneLibraryRepository : IOpenLibraryRepository
    {
        private readonly AppDbContext _context;
        /// <summary>
        /// Used only by the two methods that catch exceptions.
        /// </summary>
        protected readonly IApplicationLogger Logger;


        public OpneLibraryRepository()
        {

            _context = new AppDbContext(CommonDBHelper.ConnString);
            Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        /// <summary>
        /// Results stay tracked by the context, unlike the AsNoTracking lookups; calling with no
        /// argument filters on the "AnchorFamily" table name.
        /// </summary>
        public List<GetVersionView> GetVersion(string tableName = "AnchorFamily")
        {
            return _context.GetVersionViews.Where(x => x.TableName == tableName).ToList();
        }

        public List<LoadAllInsertMaterialForPIRView> LoadAllInsertMaterialForPIR(int familyID)
        {
            // Returns the family's insert materials sorted by ProductMaterial; an unknown familyID
            // yields an empty list, not null.
            return _context.LoadAllInsertMaterialForPIRViews.Where(x => x.FamilyId == familyID).OrderBy(x => x.ProductMaterial).ToList();
        }

        public int GetACIChemicalIdForCompetitor(int brandId, int insertId, int aciChemicalId)
        {
            // Maps an id between brands in both directions: brand 1 looks up by BraterioId and
            // returns OtherId, any other brand does the reverse; 0 when no row matches.
            return brandId == 1
                ? _context.GetACIChemicalIdForCompetitorViews.Where(x => x.BraterioId == aciChemicalId && x.InsertID == insertId).Select(x => x.OtherId).FirstOrDefault()
                : _context.GetACIChemicalIdForCompetitorViews.Where(x => x.OtherId == aciChemicalId && x.InsertID == insertId).Select(x => x.BraterioId).FirstOrDefault();
        }

        /// <summary>
        /// Same two-way mapping as the chemical lookup but without an insert filter; any exception
        /// is logged and turned into 0, which callers cannot tell apart from no matching row.
        /// </summary>
        public int GetACIMechanicalEmbedmentIdForCompetitor(int brandId, int embedmentId)
        {
            try
            {
                return brandId == 1
                    ? _context.GetACIMechanicalEmbedmentIdForCompetitorViews.Where(x => x.BraterioId == embedmentId).Select(x => x.OtherId).FirstOrDefault()
                    : _context.GetACIMechanicalEmbedmentIdForCompetitorViews.Where(x => x.OtherId == embedmentId).Select(x => x.BraterioId).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in GetACIMechanicalEmbedmentIdForCompetitor() " + ex.ToString());
                return 0;
            }
        }

        public List<LoadApplicationTypesView> LoadApplicationTypes()
        {
            return _context.LoadApplicationTypesViews.AsNoTracking().ToList();
        }

        public List<LoadApprovalsOnAnchorGroupandAnchorTypeIDView> LoadApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId,string approvalIds,int approvalConditionId)
        {
            try {
                // Filters are composed on an IQueryable, so nothing runs against the database
                // until ToList; 0 for the group or type id skips that filter.
                var query = _context.LoadApprovalsOnAnchorGroupandAnchorTypeIDView.AsQueryable();

                // Apply filters
                if (anchorGroupId != 0)
                {
                    query = query.Where(x => x.AnchorGroupId == anchorGroupId);
                }

                if (anchorTypeId != 0)
                {
                    query = query.Where(x => x.AnchorTypeId == anchorTypeId);
                }

                // Parse approval IDs from comma-separated string
                var parsedApprovalIds = approvalIds.Split(',')
                                                     .Select(id => int.TryParse(id, out int parsedId) ? parsedId : 0)
                                                     .ToArray();

                // Check if at least one valid approval ID is present
                if (parsedApprovalIds.Any(id => id != 0))
                {
                    // Ensure two approval IDs and handle condition
                    int approval1 = parsedApprovalIds.Length > 0 ? parsedApprovalIds[0] : 0;
                    int approval2 = parsedApprovalIds.Length > 1 ? parsedApprovalIds[1] : 0;

                    // Blank or non-numeric entries become 0, so "5,x,7" gives approval1 5 and
                    // approval2 0 and falls to the single-id branch, which then filters on both 5
                    // and 7; with "5,7,9" both slots are set and 9 is ignored.
                    if (approval1 != 0 && approval2 != 0)
                    {
                        // Any condition id other than OR takes the AND path below.
                        if (approvalConditionId == (int)eApprovalCondition.OR)
                        {
                            // Filter where either approval ID matches
                            query = query.Where(x => x.ApprovalId == approval1 || x.ApprovalId == approval2);
                        }
                        else
                        {
                            // Filter where both approval IDs match (AND condition)
                            var query1 = query.Where(x => x.ApprovalId == approval1);
                            // AND keeps the styles of the first id whose value is also listed
                            // under the second id.
                            var query2 = query.Where(x => x.ApprovalId == approval2);
                            // This path returns early; query1 and query2 both inherit the group
                            // and type filters already applied to query.
                            return query1.Where(x => query2.Any(y => y.Value == x.Value)).ToList();
                        }
                    }
                    else if(approval1!=0 || approval2 != 0)
                    {
                        // Keeps every non-zero id, including any beyond the second.
                        var nonZeroIds = parsedApprovalIds.Where(id => id != 0).ToArray();
                        query = query.Where(x => nonZeroIds.Contains(x.ApprovalId));
                    }
                }

                return query.ToList();
            }
            catch (Exception ex)
            {
                // A null approvalIds makes Split throw, so that case, like any query failure, is
                // logged and returns null rather than a list.
                Logger.ErrorAsync("Error in LoadApprovalsOnAnchorGroupandAnchorTypeID() " + ex.ToString());
                return null;
            }
                }

        /// <summary>
        /// Overload without approval filtering over a different view; with both ids 0 it returns
        /// the whole view.
        /// </summary>
        public List<LoadApprovalOnAnchorApprovalByAnchorView> LoadApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId)
        {
            var query = _context.LoadApprovalOnAnchorApprovalByAnchorView.AsQueryable();

            if (anchorGroupId != 0)
            {
                query = query.Where(x => x.AnchorGroupId == anchorGroupId);
            }

            if (anchorTypeId != 0)
            {
                query = query.Where(x => x.AnchorTypeId == anchorTypeId);
            }

            return query.ToList();
        }

        public List<LoadAnchorTypesOnAnchorGroupIdView> LoadAnchorTypesOnAnchorGroupId(int anchorGroupId)
        {
            var query = _context.LoadAnchorTypesOnAnchorGroupIdView.AsQueryable();

            // With anchorGroupId 0 every anchor type row in the view is returned.
            if (anchorGroupId != 0)
            {
                query = query.Where(x => x.AnchorGroupId == anchorGroupId);
            }


            return query.ToList();
        }
    }
}
