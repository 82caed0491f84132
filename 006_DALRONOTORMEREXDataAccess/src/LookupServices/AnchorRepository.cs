using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Model;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
namespace DALRONO.TORMEREX.DataAccess.LookupServices
{
    /// <summary>
    /// The AnchorRepository class extends the repository of Anchor Controller.
    /// </summary>
    public partial class AnchorRepository : IAnchorRepository
    {
        /// <summary>
        /// The _context of the calling thread: calculate all loads its anchor groups on parallel threads through
        /// the one repository, and a context is not to be used by two threads at once.
        /// </summary>
        private readonly System.Threading.ThreadLocal<AppDbContext> contexts;
        private AppDbContext _context => contexts.Value;
        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        protected readonly IApplicationLogger Logger;
        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorRepository" /> class.
        /// </summary>
        public AnchorRepository()
        {
            // Each repository instance opens its own contexts (one a thread) on the connection string it
            // was made with and never disposes them. Entities they track stay attached for the life of the instance.
            var connection = CommonDBHelper.ConnString;
            contexts = new System.Threading.ThreadLocal<AppDbContext>(() => new AppDbContext(connection));
            // The logger is resolved from the service locator when the repository is constructed.
            // If IApplicationLogger is not registered, constructing the repository fails rather
            // than the first logged error.
            Logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        /// <summary>
        /// Gets the anchor tree data.
        /// </summary>
        /// <param name="specificationID">The specification identifier.</param>
        /// <param name="cultures">The cultures.</param>
        /// <param name="drillingMethodType">Type of the drilling method.</param>
        /// <returns></returns>
        public List<AnchorTreeDataView> GetAnchorTreeData(int specificationID, Cultures cultures, int drillingMethodType = (int)BaseMaterials.Concrete)
        {

            // Only specificationID filters the rows. The cultures and drillingMethodType arguments
            // are accepted but not applied, so every drilling method for the specification is
            // returned.
            return _context.AnchorTreeDataViews
                .AsNoTracking()
                .Where(x => x.SpecificationId == specificationID).ToList();
        }
        /// <summary>
        /// Gets the anchor tree data masonry.
        /// </summary>
        /// <param name="specificationID">The specification identifier.</param>
        /// <param name="cultures">The cultures.</param>
        /// <param name="drillingMethodType">Type of the drilling method.</param>
        /// <returns></returns>
        public List<AnchorTreeDataMasonryView> GetAnchorTreeDataMasonry(int specificationID, Cultures cultures, int drillingMethodType = (int)BaseMaterials.Concrete)
        {
            // As with the concrete tree, the cultures and drillingMethodType arguments are not
            // applied here.
            return _context.AnchorTreeDataMasonryView
                .AsNoTracking()
                .Where(x => x.SpecificationId == specificationID).ToList();
        }
        /// <summary>
        /// Getting Anchor tree for CEN
        /// </summary>
        /// <param name="specificationID"></param>
        /// <param name="drillingMethodType"></param>
        /// <returns></returns>
        public List<AnchorTreeDataCENView> GetAnchorTreeDataCEN(int specificationID, int drillingMethodType = (int)BaseMaterials.Concrete)
        {
            // A null DrillingMethodID counts as a match for any drilling method. Rows that carry
            // no method are therefore returned alongside rows for the requested method.
            return _context.AnchorTreeDataCENViews
               .AsNoTracking()
                .Where(x => x.SpecificationID == specificationID && (x.DrillingMethodID == null || x.DrillingMethodID == drillingMethodType)).ToList();

        }

        /// <summary>
        /// Loads all insert sizes on family identifier.
        /// </summary>
        /// <param name="familyID">The family identifier.</param>
        /// <param name="productMaterial">The product material.</param>
        /// <returns></returns>
        public List<InsertSizeAnchorFamilyView> LoadAllInsertSizesOnFamilyIdSpecificationID(int familyID, string productMaterial)
        {
            // The rows are filtered by family alone; productMaterial is not applied.
            return _context.LoadInsertSizeAnchorFamilyViews
                .AsNoTracking()
                .Where(x => x.FamilyId == familyID).ToList();
        }

        /// <summary>
        /// Getting Soffit Anchor based on Specification ID
        /// </summary>
        /// <param name="specificationID"></param>
        /// <returns></returns>
        public List<GetSoffitAnchorDataAllView> GetSoffitAnchorData(int specificationID)
        {

            return _context.GetSoffitAnchorDataAllViews
                .AsNoTracking()
                .Where(x => x.SpecificationID == specificationID).ToList();
        }

        /// <summary>
        /// Gets the ACI mechanical anchor.
        /// </summary>
        /// <param name="aCIMechanicalEmbedmentID">The ACI mechanical embedment identifier.</param>
        /// <returns></returns>
        public List<GetACIMechanicalAnchorOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorOnACIMechanicalEmbedmentID(int aCIMechanicalEmbedmentID)
        {
            return _context.GetACIMechanicalAnchorOnACIMechanicalEmbedmentIDs
                .AsNoTracking()
                .Where(x => x.ACIMechanicalEmbedmentID == aCIMechanicalEmbedmentID).ToList();
        }
        /// <summary>
        /// Gets the ACI mechanical anchor material.
        /// </summary>
        /// <param name="competitorId">The ACI mechanical embedment identifier.</param>
        /// <returns></returns>
        public List<GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentID(int competitorId)
        {
            // competitorId is compared against ACIMechanicalEmbedmentID, so callers must pass an
            // embedment identifier.
            return _context.GetACIMechanicalAnchorMaterialOnACIMechanicalEmbedmentIDViews
                .AsNoTracking()
                .Where(x => x.ACIMechanicalEmbedmentID == competitorId).ToList();
        }
        /// <summary>
        /// Gets the ACI mechanical anchor size.
        /// </summary>
        /// <param name="competitorId">The ACI mechanical embedment identifier.</param>
        /// <returns></returns>
        public List<GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentIDView> GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentID(int competitorId)
        {
            // As in the material lookup, competitorId is matched against ACIMechanicalEmbedmentID.
            return _context.GetACIMechanicalAnchorSizeOnACIMechanicalEmbedmentIDViews
                .AsNoTracking()
                .Where(x => x.ACIMechanicalEmbedmentID == competitorId).ToList();
        }
        /// <summary>
        /// Gets the ACI chemical anchor on aci chemical identifier insert identifier.
        /// </summary>
        /// <param name="aciChemicalId">The aci chemical identifier.</param>
        /// <param name="insertId">The insert identifier.</param>
        /// <returns></returns>
        public List<GetACIChemicalAnchorOnACIChemicalIdInsertIdView> GetACIChemicalAnchorOnACIChemicalIdInsertId(int aciChemicalId, int insertId)
        {

            // A row is returned only when both aciChemicalId and insertId match.
            return _context.GetACIChemicalAnchorOnACIChemicalIdInsertIdViews
                .AsNoTracking()
                .Where(x => x.ACIChemicalID == aciChemicalId && x.InsertID == insertId).ToList();
        }
        /// <summary>
        /// Gets the ACI chemical anchor material on aci chemical identifier insert identifier.
        /// </summary>
        /// <param name="aciChemicalId">The aci chemical identifier.</param>
        /// <param name="insertId">The insert identifier.</param>
        /// <returns></returns>
        public List<GetACIChemicalAnchorMaterialOnACIChemicalIdInsertIdView> GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId(int aciChemicalId, int insertId)
        {

            return _context.GetACIChemicalAnchorMaterialOnACIChemicalIdInsertIdViews
                .AsNoTracking()
                .Where(x => x.ACIChemicalID == aciChemicalId && x.InsertID == insertId).ToList();
        }
        /// <summary>
        /// Gets the ACI chemical anchor size on aci chemical identifier insert identifier.
        /// </summary>
        /// <param name="aciChemicalID">The aci chemical identifier.</param>
        /// <param name="insertId">The insert identifier.</param>
        /// <returns></returns>
        public List<GetACIChemicalAnchorSizeOnACIChemicalIdInsertIdView> GetACIChemicalAnchorSizeOnACIChemicalIdInsertId(int aciChemicalID, int insertId)
        {

            return _context.GetACIChemicalAnchorSizeOnACIChemicalIdInsertIdViews
                .AsNoTracking()
                .Where(x => x.ACIChemicalID == aciChemicalID && x.InsertID == insertId).ToList();
        }
        /// <summary>
        /// Loads all anchor groups.
        /// </summary>
        /// <returns></returns>
        public List<AnchorGroupView> LoadAllAnchorGroups()
        {
            // Returns every anchor group row, tracked by the context, with no order applied, so
            // the row order is whatever the database returns.
            return _context.AnchorGroupViews.ToList();
        }
        /// <summary>
        /// Gets the mechanical anchors for BME.
        /// </summary>
        /// <param name="anchorTypes">The anchor types.</param>
        /// <param name="selectedMethod">The selected method.</param>
        /// <param name="specificationID">The specification identifier.</param>
        /// <param name="designType">Type of the design.</param>
        /// <param name="baseMaterialID">The base material identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        /// <returns></returns>
        public List<GetMechanicalAnchorsForBMEView> GetMechanicalAnchorsForBME(AnchorTypes anchorTypes, int selectedMethod, int specificationID, int designType = (int)DesignType.Allowable, int baseMaterialID = (int)BaseMaterials.Concrete, Cultures currentCulture = Cultures.US)
        {
            // There is no AsNoTracking here, so returned rows are tracked by the repository's
            // long-lived context. Rows are sorted by DisplayOrder; the anchor type, design type,
            // base material and culture arguments are not applied.
            return _context.GetMechanicalAnchorsForBMEViews.Where(x => x.DrillingMethodID == selectedMethod
                && x.SpecificationID == specificationID).OrderBy(x => x.DisplayOrder).ToList();
        }
        /// <summary>
        /// Gets the adhesive anchors for CBP.
        /// </summary>
        /// <param name="anchorType">The anchor type.</param>
        /// <param name="selectedMethod">The selected method.</param>
        /// <param name="specificationID">The specification identifier.</param>
        /// <param name="designType">Type of the design.</param>
        /// <param name="baseMaterialID">The base material identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        /// <returns></returns>
        public List<T> GetAdhesiveAnchorsForCBP<T>(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = (int)DesignType.Allowable, int baseMaterialID = (int)BaseMaterials.Concrete, Cultures currentCulture = Cultures.US) where T : class
        {
            try
            {
                // Service design type reads the view that filters on DesignType; every other
                // design type, or a T other than GetAdhesiveAnchorsForCBPView, drops to the else
                // branch. T must match the view's row type exactly, otherwise Cast<T> would throw
                // an InvalidCastException after the query has run.
                if (designType == (int)DesignType.Service && typeof(T) == typeof(GetAdhesiveAnchorsForCBPView))
                {
                    // ToList runs the SQL before Cast<T>, so the cast happens in memory. A row has
                    // to match specificationID in both SpecificationID and SpecificationIDLink to
                    // be returned.
                    return _context.GetAdhesiveAnchorsForCBPView
                        .Where(x => x.DrillingMethodID == selectedMethod && x.DesignType == designType
                                    && x.SpecificationID == specificationID && x.SpecificationIDLink == specificationID)
                        .OrderBy(x => x.DisplayOrder)
                        .ToList()
                        .Cast<T>()
                        .ToList();
                }
                else
                {
                    // Reached for non-Service design types, or when T is not the Service view
                    // type. A T that matches neither view type gets no query and falls through to
                    // the empty list.
                    if (typeof(T) == typeof(GetAdhesiveAnchorsForCBPNotDesignTypeView))
                    {
                        return _context.GetAdhesiveAnchorsForCBPNotDesignTypeView
                        .Where(x => x.DrillingMethodID == selectedMethod && x.DesignType == designType
                                && x.SpecificationID == specificationID && x.SpecificationIDLink == specificationID)
                        .OrderBy(x => x.DisplayOrder)
                     .ToList()
                     .Cast<T>()
                        .ToList();
                    }
                }
            }

            catch (Exception ex)
            {
                // ErrorAsync is not awaited, so the method returns the empty list without waiting
                // for the log write. Callers cannot tell a failed query from one that matched no
                // rows.
                Logger.ErrorAsync("Error while executing the GetAdhesiveAnchorsForCBP method " + typeof(T), ex);
            }
            // This is the shared fallback for three cases: an unmatched T, an unmatched design
            // type or anchor group, and a caught exception. It always returns a new empty list and
            // never null.
            return new List<T>();
        }

        /// <summary>
        /// Gets the CIP bolts for CBPTODM.
        /// </summary>
        /// <param name="anchorType">The anchor type.</param>
        /// <param name="selectedMethod">The selected method.</param>
        /// <param name="specificationID">The specification identifier.</param>
        /// <param name="designType">Type of the design.</param>
        /// <param name="baseMaterialID">The base material identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        /// <returns></returns>
        public List<GETCIPBoltsForCBPTODMView> GETCIPBoltsForCBPTODM(AnchorTypes anchorType, int selectedMethod, int specificationID, int designType = (int)DesignType.Allowable, int baseMaterialID = (int)BaseMaterials.ConcreteOverDeck, Cultures currentCulture = Cultures.US)
        {
            // Only specificationID filters the rows. Unlike the mechanical deck lookup,
            // selectedMethod is not applied.
            return _context.GETCIPBoltsForCBPTODMViews.AsNoTracking()
                .Where(x => x.SpecificationID == specificationID).ToList();
        }
        /// <summary>
        /// Gets the mechanical anchors for CBPTODM.
        /// </summary>
        /// <param name="anchorTypes">The anchor types.</param>
        /// <param name="selectedMethod">The selected method.</param>
        /// <param name="specificationID">The specification identifier.</param>
        /// <param name="designType">Type of the design.</param>
        /// <param name="baseMaterialID">The base material identifier.</param>
        /// <param name="currentCulture">The current culture.</param>
        /// <returns></returns>
        public List<GetMechanicalAnchorsForCBPTODMView> GetMechanicalAnchorsForCBPTODM(AnchorTypes anchorTypes, int selectedMethod, int specificationID, int designType = (int)DesignType.Allowable, int baseMaterialID = (int)BaseMaterials.ConcreteOverDeck, Cultures currentCulture = Cultures.US)
        {
            return _context.GetMechanicalAnchorsForCBPTODMViews.AsNoTracking()
                .Where(x => x.DrillingMethodID == selectedMethod && x.SpecificationID == specificationID).ToList();
        }



        /// <summary>
        /// Gets the anchorsizes for selected anchor sodm.
        /// </summary>
        /// <param name="anchorFamilyId">The anchor family identifier.</param>
        /// <param name="anchorGroupId">The anchor group identifier.</param>
        /// <param name="anchorTypeID">The anchor type identifier.</param>
        /// <param name="materialID">The material identifier.</param>
        /// <param name="holeLocationId">The hole location identifier.</param>
        /// <returns></returns>
        public List<T> GetAnchorsizesForSelectedAnchorSODM<T>(int anchorFamilyId, int anchorGroupId, int anchorTypeID, int materialID, int holeLocationId) where T : class
        {
            try
            {
                // The view is chosen only when both the anchor group and T agree. For example,
                // anchorGroupId set to Mechanical with T set to the cast-in-place view matches
                // neither branch and returns an empty list. The mechanical rows are filtered by
                // family and material; anchorTypeID and holeLocationId are not applied.
                if (anchorGroupId == (int)AnchorGroups.Mechanical && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorSODM_MechanicalViews))
                {
                    return _context.GetAnchorsizesForSelectedAnchorSODM_MechanicalViews.AsNoTracking()
                            .Where(x => x.AnchorFamilyID == anchorFamilyId && x.MaterialID == materialID)
                            .ToList()
                            .Cast<T>()
                            .ToList();
                }
                else
                {
                    // Cast-in-place rows are filtered by family and group rather than by material,
                    // so materialID has no effect on this branch.
                    if (anchorGroupId == (int)AnchorGroups.Cast_in_place && typeof(T) == typeof(GetAnchorsizesForSelectedAnchorSODM_CastInPlaceView))
                    {
                        return _context.GetGetAnchorsizesForSelectedAnchorSODM_CastInPlacesViews.AsNoTracking()
                           .Where(x => x.AnchorFamilyID == anchorFamilyId && x.AnchorGroupID == anchorGroupId)
                           .ToList()
                           .Cast<T>()
                           .ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the anchor group id goes into the message, not T. Like the CBP lookup, the
                // exception is swallowed and an empty list is returned.
                Logger.ErrorAsync("Error while executing the GetAnchorsizesForSelectedAnchorSODM method " + anchorGroupId, ex);
            }
            return new List<T>();

        }
    }
}
