/*
 * Runs the anchor calculation for each row of an anchor list, or for one candidate in an anchor
 * comparison, and writes the outcome back onto the row as percentage texts, a valid or invalid
 * image and label, and report graph data. For concrete designs, Calculate clones the design and
 * force, may narrow the row's property table, and runs the ACI/CSA or CEN engine. For base-mounted
 * equipment it instead sweeps load angles and keeps the governing one, then validates and builds
 * graph data. The masonry overload does the same with a design condition and a cloned wall object.
 * Validation reads the SAMin and CA1 to CA4 fields, which CheckValuesValid or CheckSminValid set
 * on this instance just before, so those flags are state shared between the calls. The comparison
 * methods clone the live module object, build design and force from it, call Calculate and copy
 * the row and design into a comparison entry, with failures mostly logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalulateAllReports;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using AnchorCompareResultObject = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using static DALRONO.TORMEREX.Shared.Utilities;
using MoreLinq;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using devDept.Eyeshot.Entities;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    /// <summary>
    /// Holds the validity flags, status images and report builder shared by all rows one instance
    /// computes; the two data constructors compute their whole list at once, while the
    /// parameterless one leaves that to callers of Calculate or the comparison methods.
    /// </summary>
    public class ComputeAll
    {
        #region Variables
        /// <summary>
        /// Spacing flag read by ValidateDesign; CheckSminValid or CheckValuesValid sets it just
        /// before each read, so it belongs to the design being validated.
        /// </summary>
        public bool SAMin = false;
        /// <summary>
        /// CA1 to CA4 are copied from CommonValidations.CheckValuesValid and are read only in
        /// ValidateDesign's branch for presets other than the CIP-to-threaded-rod one, which is
        /// where that check runs.
        /// </summary>
        public bool CA1 = false;
        public bool CA2 = false;
        public bool CA3 = false;
        public bool CA4 = false;
        /// <summary>
        /// Status images are loaded once per instance when it is created; every row this instance
        /// handles shares these arrays, and the validation methods assign one of them to
        /// AnchorData.Image.
        /// </summary>
        public byte[] _invalidImage = Utilities.LoadImage("\\Images\\GroupValidation-Error.png");
        public byte[] _validImage = Utilities.LoadImage("\\Images\\GroupValidation-Success.png");
        public byte[] _loadingImage = Utilities.LoadImage("\\Images\\Loading.gif");
        /// <summary>
        /// One report builder serves every row, for both concrete and masonry graph data.
        /// </summary>
        private Reports report = new Reports();
        /// <summary>
        /// D, DC and F hold the constructor inputs and are read only by the two Start methods;
        /// Calculate works on its own parameters instead.
        /// </summary>
        Design D;
        DesignCondition DC;
        Force F;
        /// <summary>
        /// The rows to compute; the constructors replace this empty collection with the caller's,
        /// so results are written onto the caller's rows in place.
        /// </summary>
        ObservableCollection<AnchorData> Results = new ObservableCollection<AnchorData>();

        IApplicationLogger applicationLogger = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion
        #region Constructors

        /// <summary>
        /// Computes every row at construction, each on its own clones of D and F, so the caller
        /// reads the results from the rows once this returns.
        /// </summary>
        public ComputeAll(ObservableCollection<AnchorData> Results, Design D, Force F)
        {
            this.Results = Results;
            this.D = D;
            this.F = F;
            Start();
        }

        /// <summary>
        /// Masonry entry: a null obj falls back to the open CMU wall's business object, and every
        /// row is then computed at construction against the same design condition and force.
        /// </summary>
        public ComputeAll(CMUWallBusinessObject obj, ObservableCollection<AnchorData> Results, DesignCondition D, Force F)
        {
            this.Results = Results;
            this.DC = D;
            this.F = F;
            if (obj == null)
            {
                obj = MasonryCMUWall.Instance._CMUWallBusinessObject;
            }

            Start(obj);
        }

        /// <summary>
        /// Leaves Results empty and D, DC and F unset, for callers that use Calculate or the
        /// comparison methods directly.
        /// </summary>
        public ComputeAll()
        {
        }
        #endregion end of Constructor region

        #region Common Methods

        /// <summary>
        /// The final result and force of each row are discarded here; only what Calculate writes
        /// onto each row remains. The catch wraps the whole loop, so an exception escaping one row
        /// ends the loop for the rows after it.
        /// </summary>
        public void Start()
        {
            try
            {

                foreach (AnchorData items in Results)
                {
                    Calculate(items, D, F, out CalculationResult FinalResult, out Force Finalforce);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error GetMechanicalCalculationsData:" + Environment.NewLine, ex);
            }
        }
        /// <summary>
        /// Every row is computed with the same DC, F and obj; the masonry Calculate clones obj and
        /// F per row but works on DC itself.
        /// </summary>
        public void Start(CMUWallBusinessObject obj)
        {
            try
            {

                foreach (AnchorData items in Results)
                {
                    Calculate(items, DC, F, obj);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error GetMechanicalCalculationsData:" + Environment.NewLine, ex);
            }
        }

        /// <summary>
        /// Computes one anchor's check on cloned design and force data, decorates the given
        /// AnchorData with percentages, an image and validity, and builds report graph data. It
        /// returns the design that was used, which for the BaseMounted preset is the
        /// critical-angle design.
        /// </summary>
        public Design Calculate(AnchorData _anchorData, Design D, Force F, out CalculationResult FinalResult, out Force Finalforce)
        {
            // Not a copy: this is the same row object, so every output written below lands on the
            // caller's row. It is replaced only when the preset filter below runs.
            AnchorData _anchorDataCopy = _anchorData;
            // Design and force are cloned so the engines and the angle sweep can change them
            // without touching the caller's objects.
            Design DCopy = ObjectCopier.Clone(D);
            Force FCopy = ObjectCopier.Clone(F);
            // Starts empty and stays so when an engine throws or the sweep keeps nothing; that
            // empty result is then the one finalised and returned.
            CalculationResult result = new CalculationResult();
            Mappings calcMapping = new Mappings();
            try
            {
                applicationLogger.DebugAsync("Entered into ComputeAll().Calculate method");
                // In this preset group 1 and group 3 rows are narrowed to the table entry matching
                // embedment, hole location and deck; when none fits the filter returns null and
                // the else branch below reports zero utilisations and an invalid anchor.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.UnicrackCIPtoUnicrackM10ThreadedRod)
                {
                    _anchorDataCopy = FilterAnchorData(_anchorData);
                }

                if (_anchorDataCopy != null)
                {
                    calcMapping.MapVariables(_anchorDataCopy, DCopy);

                    // ACI/CSA designs use the Calculations engine, or the angle sweep for
                    // base-mounted equipment; every other design goes to the CEN engine.
                    if (DCopy.Details.IsACI_CSA())
                    {

                        if (Globals.Default.SelectedDesignPreset != DesignPresets.BaseMounted)
                        {
                            //[NOTE]: It needs to be in try/catch as some limit states fail from doing the calculations, and we need to either fail the design, or handle that case. We can't just error out in this try/catch
                            try
                            {
                                // When this throws, result stays empty and FCopy keeps its cloned
                                // value, and the row is still validated and reported on those.
                                Calculations xy = new Calculations(DCopy, FCopy, true, false);
                                result = xy.result;
                                FCopy = xy.force;
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error in ComputeAll().Calculate method: ACI_CSA : ", ex);
                            }
                        }
                        else
                        {
                            // For BME preset, we need to calculate the design for all angles and find the critical angle for the design.
                            double angleIncrement = DCopy.Actions.AngleIncrement;

                            // Seismic loads are worked out once on DCopy before the sweep, so each
                            // per-angle clone made from DCopy carries them, and
                            // Component_Loads_Seismic reads DCopy's SeismicForceV and
                            // SeismicForceH.
                            if (BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
                            {
                                // Calculate the seismic loads weight from Element Loads for G and W Loads
                                BaseMounted.Instance.CalculationEngine.BMESeismicLoads(DCopy);
                            }
                            // Each entry holds the design, force and result of one loading type at
                            // one angle.
                            List<Tuple<Design, Force, CalculationResult>> resultsAndDesigns = new List<Tuple<Design, Force, CalculationResult>>();
                            // Runs i from 0 to 360/angleIncrement inclusive, so both 0 and 360
                            // degrees are evaluated. With an increment of 30 this gives 13 passes
                            // (0, 30, ..., 360), and an increment of 0.5 gives 721 passes.
                            for (int i = 0; i <= 360 / angleIncrement; i++)
                            {
                                var angle = i * angleIncrement;

                                applicationLogger.DebugAsync("inside parallel for i: " + i.ToString() + " angle: " + angle.ToString() + " angleIncrement: " + angleIncrement.ToString());

                                // Angle Seismic Loading
                                if (BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
                                {
                                    // Each loading at each angle gets fresh clones, so load values
                                    // set for one pass never carry into the next.
                                    Design design = ObjectCopier.Clone(DCopy);
                                    Force force = ObjectCopier.Clone(FCopy);
                                    // Set the critical angle and loading type
                                    design.Actions.CriticalAngle = angle;
                                    design.Actions.CriticalLoading = LocalizedText.Seismic;

                                    // Calculate the seismic loads in each local angle
                                    var (fx, fy, fz, mx, my, mz) = BaseMounted.Instance.Component_Loads_Seismic(angle, DCopy.Actions.SeismicForceV, DCopy.Actions.SeismicForceH, design
                                       );
                                    design.Actions.ForceX = fx;
                                    design.Actions.ForceY = fy;
                                    design.Actions.ForceZ = fz;
                                    design.Actions.MomentX = mx;
                                    design.Actions.MomentY = my;
                                    design.Actions.MomentZ = mz;

                                    // CalculateBME hands back a design and force alongside the
                                    // result; those returned objects, not the local clones, are
                                    // what is stored for the critical pick.
                                    var resultSet = BaseMounted.Instance.CalculateBME(design, force);

                                    // Passes without an interaction result are left out, because
                                    // the pick after the loop ranks entries by
                                    // Interaction.Interact.
                                    if (resultSet.result != null && resultSet.result.Interaction != null)
                                    {
                                        try
                                        {
                                            resultsAndDesigns.Add(Tuple.Create(resultSet.d, resultSet.f, resultSet.result));
                                        }
                                        catch (Exception exception)
                                        {
                                            applicationLogger.ErrorAsync("Error in try block adding resultants in Active_Seismic: " +
                                                              " resultSet.d " + resultSet.d?.ToString() +
                                                              " resultSet.f " + resultSet.f?.ToString() +
                                                              " resultSet.result " + resultSet.result?.ToString() +
                                                              " resultants count is " + resultsAndDesigns.Count.ToString(),
                                                              exception);
                                        }
                                    }
                                }

                                // Angle Wind Loading
                                if (BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading)
                                {
                                    Design design = ObjectCopier.Clone(DCopy);
                                    Force force = ObjectCopier.Clone(FCopy);
                                    // Set the critical angle and loading type
                                    design.Actions.CriticalAngle = angle;
                                    design.Actions.CriticalLoading = LocalizedText.Wind;

                                    // Calculate the wind loads in each local angle
                                    BaseMounted.Instance.CalculationEngine.BMEWindLoads(angle, design);

                                    // Calculate the wind loads weight from Element Loads for G and W Loads
                                    var (fx, fy, fz, mx, my, mz) = BaseMounted.Instance.Component_Loads_Wind(angle, design.Actions.WindForceV, design.Actions.WindForceH, design);
                                    design.Actions.ForceX = fx;
                                    design.Actions.ForceY = fy;
                                    design.Actions.ForceZ = fz;
                                    design.Actions.MomentX = mx;
                                    design.Actions.MomentY = my;
                                    design.Actions.MomentZ = mz;

                                    var resultSet = BaseMounted.Instance.CalculateBME(design, force);

                                    if (resultSet.result != null && resultSet.result.Interaction != null)
                                    {
                                        try
                                        {
                                            resultsAndDesigns.Add(Tuple.Create(resultSet.d, resultSet.f, resultSet.result));
                                        }
                                        catch (Exception exception)
                                        {
                                            applicationLogger.ErrorAsync("Error in try block adding resultants in EQ_Wind_Loading: " +
                                            " resultSet.d " + resultSet.d?.ToString() +
                                            " resultSet.f " + resultSet.f?.ToString() +
                                            " resultSet.result" + resultSet.result?.ToString() +
                                            " resultants count is " + resultsAndDesigns.Count.ToString(),
                                            exception);
                                        }
                                    }
                                }
                            }
                            // Find the critical angle and design
                            if (resultsAndDesigns != null && resultsAndDesigns.Count > 0)
                            {
                                try
                                {
                                    // MoreLinq's MaxBy yields every entry sharing the highest
                                    // interaction and LastOrDefault takes the latest added.
                                    // Entries go in by rising angle, seismic before wind, so a tie
                                    // of 0.82 at 30 degrees seismic and 90 degrees wind keeps the
                                    // 90-degree wind pass.
                                    var value = MoreEnumerable.MaxBy(resultsAndDesigns.Where(x => x != null), x => x.Item3.Interaction.Interact).LastOrDefault();
                                    result = value.Item3;
                                    // Replacing DCopy and FCopy here means the output values,
                                    // validation, report data and returned design all describe the
                                    // governing pass, whose CriticalAngle and CriticalLoading were
                                    // set on it.
                                    DCopy = value.Item1;
                                    FCopy = value.Item2;
                                }
                                catch (Exception exception)
                                {
                                    applicationLogger.ErrorAsync("Error in try block in extracting result and design: " + resultsAndDesigns.Count.ToString(), exception);
                                }
                            }
                        }
                    }
                    else
                    {
                        CENCalculations calculations = new CENCalculations(DCopy, FCopy, true);
                        result = calculations.result;
                        FCopy = calculations.force;
                    }
                    // A placeholder image; ValidateDesign replaces it with the valid or invalid
                    // image unless it throws first.
                    _anchorDataCopy.Image = _loadingImage;
                    // Only the two base plate presets check the profile; once true, the flag makes
                    // ValidateDesign mark the anchor invalid whatever the utilisations.
                    bool _IsProfileExtends = false;
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.BasePlateWithUnicrackCIPAnchors || Globals.Default.SelectedDesignPreset == DesignPresets.BasePlateWithUnicrackM10AndM12MechanicalAnchors)
                    {
                        var _profileExtendValues = Globals.Default.ProfileOffsetForProfileExtend;
                        var _baseplateExtendValues = Globals.Default.BasePlateOffsetForProfileExtend;
                        var _profileMesh = Globals.Default.ProfileMesh;
                        var _basePlateMesh = Globals.Default.BasePlateMesh;

                        // Check Profile extreme points are present on BasePlate. If not we need to throw error in the UI.
                        if ((RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType.EngName != "None") && !Utilities.CheckProfileOnPlate(_profileExtendValues, _baseplateExtendValues, _profileMesh, _basePlateMesh))
                        {
                            _IsProfileExtends = true;
                        }
                    }

                    // Displayed percentages are rounded to two places: a tension DCR of 0.87654
                    // shows as 87.65 %.
                    var _Tension = Math.Round(result.Tension.DCR * 100, 2);
                    var _shear = Math.Round(result.Shear.DCR * 100, 2);
                    var _interaction = Math.Round(result.Interaction.Interact * 100, 2);

                    SetOutputValues(_anchorDataCopy, _Tension, _shear, _interaction);

                    // These are the same percentages left unrounded, since DCR * 200 / 2 equals
                    // DCR * 100. Validity is judged on them, so a DCR of 1.00004 shows as 100 %
                    // yet is 100.004 here and fails the over-100 test.
                    double halfCircleT = (result.Tension.DCR * 200) / 2;
                    double halfCircleS = (result.Shear.DCR * 200) / 2;
                    double halfCircleI = (result.Interaction.Interact * 200) / 2;

                    // Runs before ValidateDesign, whose error branch marks the anchor invalid when
                    // DCopy.Errors is not empty, so errors recorded here count toward validity.
                    CommonValidations.DoValidationAndErrorChecks(DCopy, FCopy, result);

                    ValidateDesign(halfCircleT, halfCircleS, halfCircleI, DCopy, _anchorDataCopy, _IsProfileExtends);

                    // Graph data is built from the same design and result the row's percentages
                    // came from.
                    GenerateReportData(_anchorDataCopy, DCopy, result);
                }
                else
                {
                    // No usable row data: the texts show 0 % and ValidateDesign sees three zero
                    // utilisations, which marks the anchor invalid in both of its branches.
                    SetOutputValues(_anchorData);
                    CommonValidations.DoValidationAndErrorChecks(DCopy, FCopy, result);
                    ValidateDesign(0, 0, 0, DCopy, _anchorData);
                    GenerateReportData(_anchorData, DCopy, result);
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Calculate All : ", ex);
            }
            // Runs after the catch, so the result is finalised and both out values are assigned
            // even when the calculation failed partway.
            result.UtilizationForReport();
            FinalResult = result;
            Finalforce = FCopy;
            return DCopy;
        }
        /// <summary>
        /// Masonry counterpart: calculates one row against a cloned CMU wall object and a cloned
        /// force, writes the peak tension, shear and interaction utilisations onto the row,
        /// validates against the clone and builds masonry graph data. The design condition is used
        /// as given, not cloned, and is returned.
        /// </summary>
        public DesignCondition Calculate(AnchorData _anchorData, DesignCondition D, Force F, CMUWallBusinessObject obj)
        {
            AnchorData _anchorDataCopy = _anchorData;
            DesignCondition DCopy = D;
            var FCopy = ObjectCopier.Clone(F);
            Mappings calcMapping = new Mappings();
            // Calculation and validation work on these clones, so their changes to the wall object
            // and force do not carry into the next row.
            CMUWallBusinessObject objCopy = ObjectCopier.Clone(obj);

            // The caller's wall object has its error list emptied on every call.
            obj.Errors.Clear();
            try
            {
                applicationLogger.DebugAsync("Entered into ComputeAll().Calculate method");
                if (_anchorDataCopy != null)
                {

                    // Mapping and calculation happen in this one call; its result, which may be
                    // null, drives the utilisations and the report data.
                    var calculationResult = calcMapping.MapVariables(_anchorDataCopy, DCopy, objCopy);


                    _anchorDataCopy.Image = _loadingImage;
                    var _IsProfileExtends = false;

                    var _Tension = 0.0;
                    var _shear = 0.0;
                    var _interaction = 0.0;

                    // Without a calculation result all three utilisations stay 0, which
                    // ValidateMasonryDesign treats as invalid under the masonry preset.
                    if (calculationResult != null && calculationResult.crResult is not null)
                    {

                        // The casts need these concrete group types; any other type throws, which
                        // the outer catch logs, and nothing further reaches the row beyond the
                        // loading image already set.
                        var tension = (TFailuremodeGroup<DALRONO.TORMEREX.Logic.Standards.AC058.Conditions.ConditionTension>)calculationResult.crResult.Tension;
                        // The governing value is the highest non-null utilisation in the group:
                        // entries 0.42, 0.77 and 0.31 give 0.77, while an empty or null list gives
                        // 0.
                        _Tension = tension.Utilizations?.Count > 0 ?
                                tension.Utilizations?.Where(x => x != null).OrderByDescending(u => u.Utilization).First().Utilization ?? 0 : 0;
                        var shear = (TFailuremodeGroup<DALRONO.TORMEREX.Logic.Standards.AC058.Conditions.ConditionShear>)calculationResult.crResult.Shear;
                        _shear = shear.Utilizations?.Count > 0 ?
                            shear.Utilizations?.Where(x => x != null).OrderByDescending(u => u.Utilization).First().Utilization ?? 0 : 0;
                        // Interaction carries a single utilisation; a null cast result or null
                        // Result gives 0.
                        _interaction = ((TFailuremode<DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions.ConditionInteraction, DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.ResultInteraction>)calculationResult.crResult.Interaction)?.Result?.Info.Utilization ?? 0;
                    }

                    // Unlike the concrete path, validation receives these rounded percentages:
                    // 0.87654 becomes 87.65.
                    var _Tension_ = Math.Round(_Tension * 100, 2);
                    var _shear_ = Math.Round(_shear * 100, 2);
                    var _interaction_ = Math.Round(_interaction * 100, 2);

                    SetOutputValues(_anchorDataCopy, _Tension_, _shear_, _interaction_);

                    // Checks run on the clone, and ValidateMasonryDesign then sets IsDesignValid
                    // on that clone too, so the caller's obj is not marked.
                    CommonValidations.DoMasonryValidationAndErrorChecks(objCopy);

                    ValidateMasonryDesign(_Tension_, _shear_, _interaction_, objCopy, _anchorDataCopy, _IsProfileExtends);

                    GenerateMasonryReportData(_anchorDataCopy, objCopy.IsMasonryGrouting, calculationResult);

                }
                else
                {
                    SetOutputValues(_anchorData);
                    CommonValidations.DoMasonryValidationAndErrorChecks(objCopy);
                    ValidateMasonryDesign(0, 0, 0, objCopy, _anchorData);
                    GenerateMasonryReportData(_anchorData, objCopy.IsMasonryGrouting, null);
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Calculate All : ", ex);
            }
            return DCopy;
        }
        /// <summary>
        /// Calculates one candidate anchor of the comparison on a copy of the current rectangular
        /// slab (or top-of-deck) design and returns its comparison entry. The live design stays as
        /// it is; the row gets its output values, image and validity as in calculate-all.
        /// </summary>
        public AnchorCompareResultObject CalculateComapreAnchorForCBPAndCIVDM(AnchorData anchorData)
        {
            var slab = RectangularSlab.Instance._rectangularSlabBusinessObject;
            // Descriptive fields come from the live object, while only the clone feeds the
            // calculation.
            return CalculateCompareAnchor(anchorData, ObjectCopier.Clone(slab), slab.DesignName, slab.DesignDate,
                slab.SelectedState?.Name, slab.BaseMaterialStrength, slab.SelectedLoadState?.Name);
        }

        /// <summary>
        /// Calculates one candidate anchor of the comparison on a copy of the current design of the
        /// open module: soffit of deck or base-mounted equipment, else the rectangular slab.
        /// </summary>
        public AnchorCompareResultObject CalculateCompareAnchorData(AnchorData anchorData)
        {
            // Soffit of deck and base-mounted equipment are checked first; any other preset uses
            // the rectangular slab object.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
            {
                var soffit = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;
                return CalculateCompareAnchor(anchorData, ObjectCopier.Clone(soffit), soffit.DesignName, soffit.DesignDate,
                    soffit.SelectedState?.Name, soffit.BaseMaterialStrength, soffit.SelectedLoadState?.Name);
            }
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
            {
                var bme = BaseMounted.Instance._baseMountedBusinessObject;
                return CalculateCompareAnchor(anchorData, ObjectCopier.Clone(bme), bme.DesignName, bme.DesignDate,
                    bme.SelectedState?.Name, bme.BaseMaterialStrength, bme.SelectedLoadState?.Name);
            }
            return CalculateComapreAnchorForCBPAndCIVDM(anchorData);
        }

        /// <summary>
        /// Sets up design and force from the copied business object, calculates the anchor on them
        /// and fills the comparison entry from the anchor row and the calculated design.
        /// </summary>
        private AnchorCompareResultObject CalculateCompareAnchor(AnchorData anchorData, object businessObjectCopy, string designName, string designDate,
            string concreteState, double concreteStrength, string seismicDesign)
        {
            // Created before the try, so a failure still returns an entry holding the row and an
            // empty warning list.
            var compareResult = new AnchorCompareResultObject { AnchorData = anchorData, Warnings = new List<Warnings>() };
            try
            {
                // Calculate clones this design and force again and writes its outputs, image and
                // validity onto anchorData, which the entry below then reads.
                var setup = new CalculationSetup(businessObjectCopy);
                Design design = Calculate(anchorData, setup.design, setup.force, out CalculationResult result, out Force force);

                // ValidateDesign set IsDesignValid on the returned design inside Calculate; for
                // base-mounted equipment that design is the one at the critical angle.
                compareResult.IsDesignValid = design.IsDesignValid;
                compareResult.DesignName = designName;
                compareResult.DesignDate = designDate;
                compareResult.AnchorNameWithBrand = anchorData.AnchorBrand + Environment.NewLine + anchorData.AnchorFamily;
                compareResult.AnchorName = anchorData.AnchorFamily;
                compareResult.AnchorMaterial = anchorData.AnchorType;
                compareResult.AnchorDisplaySize = anchorData.AnchorDisplaySize;
                compareResult.Diameter = anchorData.Diameter;
                compareResult.NominalEmbedment = design.Anchor.Attributes.EmbedmentNominal;
                // Rounded away from zero, so an effective embedment of 1.125 becomes 1.13 rather
                // than the 1.12 that default rounding gives.
                compareResult.EffectiveEmbedment = Math.Round(design.Anchor.Attributes.EmbedmentEffective, 2, MidpointRounding.AwayFromZero);
                compareResult.ConcreteState = concreteState;
                compareResult.ConcreteStrength = concreteStrength;
                compareResult.SeismicDesign = seismicDesign;
                compareResult.Hmin = anchorData.Hmin;
                compareResult.Cmin = anchorData.Cmin;
                compareResult.Smin = anchorData.Smin;
                // Same two-place percentages as the row's output texts.
                compareResult.TensionUtilizitaion = Math.Round(result.Tension.DCR * 100, 2);
                compareResult.ShearUtilizitaion = Math.Round(result.Shear.DCR * 100, 2);
                compareResult.CombinationUtilizitaion = Math.Round(result.Interaction.Interact * 100, 2);
                compareResult.IsHiltiAnchorSelected = anchorData.AnchorBrandId == 3;
                // True when any of the four edge flags is set.
                compareResult.IsEdgeDistance = design.Member.IsEdgeCxMinusValid || design.Member.IsEdgeCxPlusValid
                    || design.Member.IsEdgeCyMinusValid || design.Member.IsEdgeCyPlusValid;
                // A null Reinforcement counts as not reinforced.
                compareResult.IsReinforcementChecked = design.Member.Reinforcement?.IsReinforced == true;
                // The governing capacity of each direction is the graph point of highest utilisation.
                var tension = anchorData.TensionGraphdataProperties?.OrderByDescending(t => t.Utilization).FirstOrDefault();
                if (tension != null)
                {
                    compareResult.TensionCapacity = tension.Capacity;
                    compareResult.TensionDesignProof = tension.DesignProof;
                }
                var shear = anchorData.ShearGraphdataProperties?.OrderByDescending(t => t.Utilization).FirstOrDefault();
                if (shear != null)
                {
                    compareResult.ShearCapacity = shear.Capacity;
                    compareResult.ShearDesignProof = shear.DesignProof;
                }
                // Distinct drops repeated errors before numbering, so errors A, B, A become
                // warnings 1: A and 2: B.
                int number = 1;
                foreach (var error in design.Errors.Distinct())
                {
                    compareResult.Warnings.Add(new Warnings { Number = number++, Value = error, Key = error, Errorparamters = new List<string>() });
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CalculateCompareAnchor:" + Environment.NewLine, ex);
            }
            return compareResult;
        }
        /// <summary>
        /// Formats each value with a percent sign using the current culture, so 87.65 becomes
        /// "87.65 %" and an omitted value "0 %".
        /// </summary>
        private void SetOutputValues(AnchorData _anchorData, double outputValue1 = 0, double outputValue2 = 0, double outputValue3 = 0)
        {
            try
            {
                _anchorData.OutputValue1 = $"{outputValue1} %";
                _anchorData.OutputValue2 = $"{outputValue2} %";
                _anchorData.OutputValue3 = $"{outputValue3} %";
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in SetOutputValues:" + Environment.NewLine, ex);
            }
        }
        /// <summary>
        /// Tension graph data is built before shear; as both share one catch, a failure in the
        /// tension step skips the shear step.
        /// </summary>
        private void GenerateReportData(AnchorData anchorData, Design design, CalculationResult result)
        {
            try
            {
                report.GetTensionGraphdata(design, result, anchorData);
                report.GetShearGraphdata(design, result, anchorData);
            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("Error in GenerateReportData:" + Environment.NewLine, ex);
            }

        }
        /// <summary>
        /// The result may be null when the masonry calculation produced nothing; it is passed on as
        /// it is.
        /// </summary>
        private void GenerateMasonryReportData(AnchorData anchorData, bool IsMasonryGrouting, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult result)
        {
            try
            {
                report.GetTensionMasonryGraphdata(anchorData, IsMasonryGrouting, result);
                report.GetShearMasonryGraphdata(anchorData, IsMasonryGrouting, result);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GenerateReportData:" + Environment.NewLine, ex);
            }

        }
        /// <summary>
        /// Marks the row and design invalid when any percentage exceeds 100, all three are zero,
        /// the design cannot continue or a geometry flag is set; otherwise the design's error list
        /// decides. The flags are recomputed for D here before they are read. Callers that omit
        /// IsProfileExtends pass true, which fails every preset except the CIP-to-threaded-rod one.
        /// </summary>
        public void ValidateDesign(double tension, double shear, double interaction, Design D, AnchorData anchorData, bool IsProfileExtends = true)
        {
            try
            {
                bool validation = false;

                // This preset checks only minimum spacing; CA1 to CA4 and the profile flag are not
                // read here.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.UnicrackCIPtoUnicrackM10ThreadedRod)
                {
                    CheckSminValid(D);
                    validation = tension > 100 || shear > 100 || interaction > 100
                     || tension == 0 && shear == 0 && interaction == 0 || !D.CanContinueCalculations || SAMin;
                }
                else
                {
                    CheckValuesValid(D);
                    // Example: tension 95.2, shear 40 and interaction 101.3 fail on interaction;
                    // 95.2, 0 and 0 pass this test and go on to the error list.
                    validation = (tension > 100 || shear > 100 || interaction > 100
                   || tension == 0 && shear == 0 && interaction == 0 || !D.CanContinueCalculations ||
                   SAMin || CA1 || CA2 || CA3) || CA4 || IsProfileExtends;
                }
                // Each branch sets the image, the localized label and IsDesignValid together, so
                // the three agree.
                if (validation)
                {
                    anchorData.Image = _invalidImage;
                    anchorData.IsValidAnchor = LocalizedText.Invalid;
                    D.IsDesignValid = false;
                }
                else if (D.Errors.Count > 0)
                {
                    // Reached only when every numeric test passed: any recorded error still makes
                    // the design invalid.
                    anchorData.Image = _invalidImage;
                    anchorData.IsValidAnchor = LocalizedText.Invalid;
                    D.IsDesignValid = false;
                }
                else
                {
                    anchorData.Image = _validImage;
                    anchorData.IsValidAnchor = LocalizedText.Valid;
                    D.IsDesignValid = true;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in ValidateDesign:" + Environment.NewLine, (ex));
            }


        }
        /// <summary>
        /// Masonry validity: under the masonry preset, over-100, all-zero or infinite tension or
        /// shear makes the row invalid; under any other preset only the wall object's error list
        /// decides. IsDesignValid is written to obj, or to the open wall's object when obj is null.
        /// </summary>
        public void ValidateMasonryDesign(double tension, double shear, double interaction, CMUWallBusinessObject obj, AnchorData anchorData,  bool IsProfileExtends = true)
        {
            try
            {
                bool validation = false;
                if (obj == null)
                {
                    obj = MasonryCMUWall.Instance._CMUWallBusinessObject;
                }

                // Negative infinity passes the over-100 test, so these flags are what catch it;
                // positive infinity is caught by both.
                bool TensionIsInvalid = (double.IsPositiveInfinity(tension) || double.IsNegativeInfinity(tension));
                bool ShearIsInvalid = (double.IsPositiveInfinity(shear) || double.IsNegativeInfinity(shear));

                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                {
                    validation = (tension > 100 || shear > 100 || interaction > 100
                      || tension == 0 && shear == 0 && interaction == 0 )
                      || TensionIsInvalid || ShearIsInvalid;
                }

                if (validation)
                {
                    anchorData.Image = _invalidImage;
                    anchorData.IsValidAnchor = LocalizedText.Invalid;
                    obj.IsDesignValid = false;
                }
                else if (obj.Errors != null && obj.Errors.Count > 0)
                {
                    // A null Errors list counts as no errors.
                    anchorData.Image = _invalidImage;
                    anchorData.IsValidAnchor = LocalizedText.Invalid;
                    obj.IsDesignValid = false;
                }
                else
                {
                    anchorData.Image = _validImage;
                    anchorData.IsValidAnchor = LocalizedText.Valid;
                    obj.IsDesignValid = true;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in ValidateDesign:" + Environment.NewLine, (ex));
            }


        }

        public void CheckValuesValid(Design design)
        {
            try
            {
                // The five flags are copied together from one result, so ValidateDesign reads a
                // consistent set for this design.
                var design_ = CommonValidations.CheckValuesValid(design);
                SAMin = design_.SAMin;
                CA1 = design_.CA1;
                CA2 = design_.CA2;
                CA3 = design_.CA3;
                CA4 = design_.CA4;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CheckValuesValid:" + Environment.NewLine, ex);
            }
        }
        /// <summary>
        /// SAMin becomes true when the geometry's spacing check against the anchor's MinEdging
        /// fails, and false otherwise.
        /// </summary>
        public void CheckSminValid(Design _design)
        {
            try
            {
                if (!_design.Geometry.ValidateSpacingD(_design.Anchor.Attributes.MinEdging))
                {
                    SAMin = true;
                }
                else
                {
                    SAMin = false;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CheckSminValid:" + Environment.NewLine, ex);
            }
        }
        /// <summary>
        /// Group 1 rows go to the mechanical filter and group 3 rows to the cast-in-place filter;
        /// either may return null when no table entry fits. Rows of any other group are returned
        /// unchanged.
        /// </summary>
        public AnchorData FilterAnchorData(AnchorData anchorData)
        {
            try
            {
                if (anchorData.AnchorGroupId == 1)
                {
                    return FilterMechProperties(anchorData);
                }
                else if (anchorData.AnchorGroupId == 3)
                {
                    return FilterCIPProperties(anchorData);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FilterAnchorData:" + Environment.NewLine, ex);
            }
            return anchorData;
        }
        /// <summary>
        /// On a match the chosen entry's effective embedment, Hmin, Cmin, SminC and drill bit are
        /// copied onto the row itself and the row is returned; on no match those fields are zeroed
        /// and null is returned. The descending Hmin order matters later: among entries of equal
        /// deck size the larger Hmin stays first.
        /// </summary>
        private AnchorData FilterMechProperties(AnchorData _anchorData)
        {
            try
            {
                AnchorData anchorData = new AnchorData();
                // double.Parse uses the current culture and throws on a non-numeric embedment,
                // which is caught below and returns null. Rows are matched with EmbedmentNominal,
                // both rounded to 2 places as the hnom selector compares them: a metric row's
                // embedment is converted from in. (60.324999 mm), the metric table's is 60.32.
                var additionalProperty = _anchorData.MechanicalAdditionalPropertiesList
                                            .Where(t => Math.Round(t.EmbedmentNominal, 2) == Math.Round(double.Parse(_anchorData.Embedment), 2))
                                            .OrderByDescending(X => X.Hmin).ToList();
                AnchorSizeAdditionalPropertiesForMechanicalAnchors additionalProperty_ = null;
                if (_anchorData.AnchorGroupId == 1)
                {
                    additionalProperty_ = GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(additionalProperty);
                }
                

                if (additionalProperty_ != null)
                {
                    _anchorData.MechanicalAdditionalProperties = additionalProperty_;
                    _anchorData.Hef = additionalProperty_.EmbedmentEffective;
                    _anchorData.Hmin = additionalProperty_.Hmin;
                    _anchorData.Cmin = additionalProperty_.Cmin;
                    _anchorData.Smin = additionalProperty_.SminC;
                    _anchorData.DrillBitId = additionalProperty_.DrillBitID;
                    _anchorData.A_Hmin = additionalProperty_.EmbedmentEffective;
                    anchorData = _anchorData;
                }
                else
                {
                    _anchorData.MechanicalAdditionalProperties = null;
                    _anchorData.Hef = 0;
                    _anchorData.Hmin = 0;
                    _anchorData.Cmin = 0;
                    _anchorData.Smin = 0;
                    _anchorData.DrillBitId = 0;
                    _anchorData.A_Hmin = 0;
                    anchorData = null;
                }
                return anchorData;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FilterMechProperties:" + Environment.NewLine, ex);
                return null;
            }
        }
        private AnchorData FilterCIPProperties(AnchorData _anchorData)
        {
            try
            {
                // Candidates must share the embedment of the list's first entry, match the
                // selected hole location, fit within the selected deck's lower flute width and
                // have positive Vsa and VsaEq; the largest deck size wins, ties going to the
                // larger Hmin because the later sort is stable. When ToCurrentDesignUnit is not 2,
                // the material grade must match as well.
                AnchorSizeAdditionalPropertiesForCastInPlaceAnchors additionalProperty = new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors();
                if (Globals.Default.ToCurrentDesignUnit != 2)
                {
                    additionalProperty = _anchorData.CIPAdditionalPropertiesList
                                       .Where(t => t.EmbedmentNominal == _anchorData.CIPAdditionalPropertiesList[0].EmbedmentNominal
                                                   && t.HoleLocationID == Convert.ToInt32(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value)
                                                   && t.MaterialGrade == _anchorData.MaterialGrade)
                                       .OrderByDescending(X => X.Hmin).Where(t => t.HoleLocationID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value && t.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower && t.Vsa > 0 && t.VsaEq > 0).OrderByDescending(x => x.DeckSize)
                                       .FirstOrDefault();
                }
                else
                {
                    additionalProperty = _anchorData.CIPAdditionalPropertiesList
                                       .Where(t => t.EmbedmentNominal == _anchorData.CIPAdditionalPropertiesList[0].EmbedmentNominal)
                                       .OrderByDescending(X => X.Hmin).Where(t => t.HoleLocationID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).Where(t => t.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower && t.Vsa > 0 && t.VsaEq > 0).OrderByDescending(x => x.DeckSize)
                                       .FirstOrDefault();

                }
                // As with the mechanical filter, the row is updated in place on a match, and
                // zeroed and replaced by null otherwise; an empty list simply finds no match.
                if (additionalProperty != null)
                {
                    _anchorData.CIPAdditionalProperties = additionalProperty;
                    _anchorData.Hef = additionalProperty.EmbedmentEffective;
                    _anchorData.Hmin = additionalProperty.Hmin;
                    _anchorData.Cmin = additionalProperty.Cmin;
                    _anchorData.Smin = additionalProperty.SminC;
                    _anchorData.DrillBitId = additionalProperty.DrillBitID;
                    _anchorData.A_Hmin = additionalProperty.EmbedmentEffective;
                }
                else
                {
                    _anchorData.CIPAdditionalProperties = null;
                    _anchorData.Hef = 0;
                    _anchorData.Hmin = 0;
                    _anchorData.Cmin = 0;
                    _anchorData.Smin = 0;
                    _anchorData.DrillBitId = 0;
                    _anchorData.A_Hmin = 0;
                    _anchorData = null;
                }
                return _anchorData;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in FilterCIPProperties:" + Environment.NewLine, ex);
                return null;
            }
        }
        /// <summary>
        /// Narrows entries already filtered by embedment to the selected soffit hole location, then
        /// keeps those whose deck size fits within the selected deck's lower flute width and
        /// returns the largest. With deck sizes 3.0, 4.5 and 6.0 and a lower flute width of 5, the
        /// 4.5 entry is returned; null means no entry survived one of those steps.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchors GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(List<AnchorSizeAdditionalPropertiesForMechanicalAnchors> nearestMinHmins)
        {

            try
            {
                if (nearestMinHmins == null || nearestMinHmins.Count == 0)
                {
                    return null;
                }

                var nearestMinHminsWithCurrentHoleLocation = nearestMinHmins.Where(t => t.HoleLocationID == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).ToList();

                if (nearestMinHminsWithCurrentHoleLocation == null || nearestMinHminsWithCurrentHoleLocation.Count == 0)
                {
                    return null;
                }

                // OrderByDescending is stable, so among equal deck sizes the entry earliest in the
                // input, the higher Hmin from the caller's ordering, is returned.
                AnchorSizeAdditionalPropertiesForMechanicalAnchors additionalPropertyForMechanicalAnchor = nearestMinHminsWithCurrentHoleLocation.Where(t => t.DeckSize <= SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower).OrderByDescending(x => x.DeckSize)
                                                                                             .FirstOrDefault();

                if (additionalPropertyForMechanicalAnchor == null)
                {
                    return null;
                }

                return additionalPropertyForMechanicalAnchor;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType:" + Environment.NewLine, ex);
                return null;
            }
        }
        #endregion end of Common Methods region
    }
}
