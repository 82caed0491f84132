/*
 * Builds the CMU-wall pieces of a report: the business object for the attached report, a snapshot
 * image of the 3D model, and the comparison table, charts and capacity strip.
 * GetBusinessObjectforAttahedReportCMUWall first calls Get3DModelforReportsCMUWall, so every
 * object it handles gets a fresh image. Only after that, and only for anchor group id 2, does it
 * copy the selected anchor's data into that object. The image bytes and the borehole moisture
 * level both live on the shared MasonryCMUWall.Instance._CMUWallBusinessObject, so this code reads
 * from it and writes to it. The comparison table, the two charts and BuildCapacityIndicator each
 * take the same list of compared anchors and keep it in list order. Most methods log an exception
 * and return null; the snapshot method only logs it.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Size = System.Drawing.Size;

#nullable disable
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Size = global::System.Drawing.Size;
    using InsertSize = global::DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Changes the object it is given in place and returns that same instance, or null if any
        /// step throws. Callers must handle null. An object whose anchor is not in group 2 comes
        /// back with only its VisualImage refreshed.
        /// </summary>
        private CMUWallBusinessObject GetBusinessObjectforAttahedReportCMUWall(AnchorData selectedAnchorData, CMUWallBusinessObject cmuWallBusinessObject)
        {
            try
            {
                // Runs before the group test, so the snapshot is taken for every anchor type. It
                // also overwrites the shared CMU-wall object's image.
                Get3DModelforReportsCMUWall(cmuWallBusinessObject);

                // for adh only
                if (selectedAnchorData.AnchorGroupId == 2
                    && selectedAnchorData != null
                    && selectedAnchorData.AdhesiveAdditionalProperties != null)
                {
                    cmuWallBusinessObject.Hef = selectedAnchorData.Hef;

                    // Looks for the additional-properties entry whose hole condition matches the
                    // borehole moisture level chosen on the shared CMU-wall object, not on the
                    // object passed in.
                    var hmin = selectedAnchorData.AdhesiveAdditionalPropertiesList.FirstOrDefault(x => x.HoleConditionID == MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedBoreholeMoistureLevel.Value);

                    // If no entry matches, the first entry is used instead. An empty list leaves
                    // hmin null, which sends control to the fallback branch below.
                    if (hmin == null && selectedAnchorData.AdhesiveAdditionalPropertiesList.Count > 0)
                    {
                        hmin = selectedAnchorData.AdhesiveAdditionalPropertiesList[0];
                    }
                    if (hmin != null)
                    {
                        // The minimum edge and spacing come from the chosen entry, which overrides
                        // any values the anchor data carries.
                        cmuWallBusinessObject.A_Cmin = hmin.EdgeMin;
                        cmuWallBusinessObject.A_Smin = hmin.SpacingMin;
                        // The embedment text is parsed with AllowDecimalPoint only, using the
                        // current culture's decimal separator. "3.25" gives 3.25 where '.' is that
                        // separator, while a sign, a thousands separator or an exponent makes
                        // Parse throw. The method then returns null.
                        cmuWallBusinessObject.Hmin = DALRONO.TORMEREX.DataAccess.Helper.Utility.Calc_Hmins_ADH_Masonry(hmin.DrillBitID, double.Parse(selectedAnchorData.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint), hmin.NominalDiameter);
                    }
                    else if (hmin == null || cmuWallBusinessObject.A_Smin == null || cmuWallBusinessObject.A_Cmin == null || cmuWallBusinessObject.Hmin == 0)
                    {
                        // This branch runs only when hmin is null, because the first test of the
                        // else-if is then already true. The anchor data's own Hmin, Cmin and Smin
                        // are then used unchanged.
                        cmuWallBusinessObject.Hmin = selectedAnchorData.Hmin;
                        cmuWallBusinessObject.A_Cmin = selectedAnchorData.Cmin;
                        cmuWallBusinessObject.A_Smin = selectedAnchorData.Smin;
                    }

                    // Sets the name on the existing SelectedHnom object instead of replacing it,
                    // so SelectedHnom must already be non-null.
                    cmuWallBusinessObject.SelectedHnom.Name = selectedAnchorData.SelectedHnom.ToString();
                    cmuWallBusinessObject.InitialEmbedment = selectedAnchorData.InitialEmbedment;

                    // A new InsertSize replaces any earlier one. It must be built before the step
                    // at the end of this block, which attaches the full additional properties to
                    // this new instance.
                    cmuWallBusinessObject.SelectedInsertSize = new InsertSize
                    {
                        AnchorFamilyId = selectedAnchorData.AnchorFamilyId,
                        DisplayNominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.DisplayNominalDiameter,
                        InsertFamilyId = selectedAnchorData.AdhesiveAdditionalProperties.InsertFamilyID,
                        MaterialYield = selectedAnchorData.AdhesiveAdditionalProperties.MaterialYield,
                        NominalDiameter = selectedAnchorData.AdhesiveAdditionalProperties.NominalDiameter
                    };

                    // The anchor identity is rebuilt from the selected anchor data, while the
                    // approval fields come from its adhesive additional properties. The approval
                    // and date steps below read them back from this object.
                    cmuWallBusinessObject.SelectedAnchor = new AnchorFamily
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorBrandId = selectedAnchorData.AnchorBrandId,
                        AnchorBrandName = selectedAnchorData.AnchorBrand,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        OrganizationAbbreviation = selectedAnchorData.AdhesiveAdditionalProperties.OrganizationAbbreviation,
                        ApprovalReportNumber = selectedAnchorData.AdhesiveAdditionalProperties.Approval,
                        ApprovalStartDate = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalStartDate,
                        ApprovalEndDate = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalEndDate,
                        ApprovalDateRevision = selectedAnchorData.AdhesiveAdditionalProperties.ApprovalDateRevision,
                    };

                    // Concatenating a string, a char and a string puts one space between the two
                    // parts. For example, abbreviation "X" and report number "12" give "X 12".
                    cmuWallBusinessObject.Approval = cmuWallBusinessObject.SelectedAnchor.OrganizationAbbreviation + ' ' + cmuWallBusinessObject.SelectedAnchor.ApprovalReportNumber;

                    // DateTime.MinValue is treated as "no date", so ValidFromDate keeps whatever
                    // it held before.
                    if (cmuWallBusinessObject.SelectedAnchor.ApprovalStartDate != DateTime.MinValue)
                    {
                        cmuWallBusinessObject.ValidFromDate = cmuWallBusinessObject.SelectedAnchor.ApprovalStartDate;
                    }

                    // Same rule for the end date: a MinValue end date leaves ValidToDate
                    // unchanged.
                    if (cmuWallBusinessObject.SelectedAnchor.ApprovalEndDate != DateTime.MinValue)
                    {
                        cmuWallBusinessObject.ValidToDate = cmuWallBusinessObject.SelectedAnchor.ApprovalEndDate;
                    }
                    cmuWallBusinessObject.SelectedAnchorMaterial = new AnchorMaterial
                    {
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorTypeId = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        MaterialID = selectedAnchorData.MaterialID,
                        MaterialGrade = selectedAnchorData.MaterialGrade,
                        MaterialType = selectedAnchorData.AdhesiveAdditionalProperties.MaterialType,
                        MaterialClassName = selectedAnchorData.AdhesiveAdditionalProperties.MaterialClassName, // will be used for adhesive attached report
                    };

                    // The size object takes its diameter and display size from the anchor data
                    // directly, not from the adhesive additional properties.
                    cmuWallBusinessObject.SelectedAnchorSize = new AnchorSize
                    {
                        AnchorDiameter = selectedAnchorData.Diameter,
                        AnchorDisplaySize = selectedAnchorData.AnchorDisplaySize,
                        AnchorFamilyID = selectedAnchorData.AnchorFamilyId,
                        AnchorFamilyName = selectedAnchorData.AnchorFamily,
                        AnchorGroupId = selectedAnchorData.AnchorGroupId,
                        AnchorGroupName = selectedAnchorData.AnchorGroup,
                        AnchorTypeID = selectedAnchorData.AnchorTypeId,
                        AnchorTypeName = selectedAnchorData.AnchorType,
                        ConnectionStyleID = selectedAnchorData.ConnectionStyleId
                    };

                    cmuWallBusinessObject.SelectedInsertFamilyType = new InsertFamilyType
                    {
                        InsertFamilyId = selectedAnchorData.InsertFamilyId,
                        InsertFamilyName = selectedAnchorData.InsertFamilyName
                    };

                    // The same material text fills both the general and the report-specific
                    // material fields.
                    cmuWallBusinessObject.SelectedInsertMaterialType = new InsertMaterialType
                    {
                        ProductMaterial = selectedAnchorData.Material,
                        ProductMaterialforReport = selectedAnchorData.Material,
                        MaterialGrade = selectedAnchorData.MaterialGrade
                    };
                    // Attaches the whole adhesive property set to the InsertSize created above. It
                    // depends on that assignment having already happened.
                    cmuWallBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = selectedAnchorData.AdhesiveAdditionalProperties;
                }
                return cmuWallBusinessObject;
            }
            catch (Exception ex)
            {
                // Logs the error; the returned null replaces the object for the caller.
                applicationLogger.ErrorAsync("Error in GetBusinessObjectforAttahedReportCMUWall()", ex);
                return null;
            }
        }
        /// <summary>
        /// Renders the Eyeshot design view to a bitmap in a fixed report style and stores the BMP
        /// bytes. It sets a white background, hides the coordinate icon, uses an isometric view
        /// tilted up by 10, fits all entities with a margin of 40 and switches to orthographic
        /// projection. Afterwards the camera, background and icon are put back, so the on-screen
        /// view looks as it did before.
        /// </summary>
        public void Get3DModelforReportsCMUWall(CMUWallBusinessObject cmuBusinessObject)
        {
            try
            {
                // Assumes the layout's Content is a Grid whose child at index 1 is the Design
                // control. Any other layout makes the cast throw, and the error is logged before
                // the view has been changed.
                var device = (devDept.Eyeshot.Control.Design)((System.Windows.Controls.Grid)(CMUWall_Layout.Instance.Content)).Children[1];
                System.Windows.Media.Brush saveBackColor = device.ActiveViewport.Background.TopColor;
                device.ActiveViewport.Background.TopColor = (System.Windows.Media.Brush)System.Windows.Media.Brushes.White;
                device.ActiveViewport.CoordinateSystemIcon.Visible = false;
                // The camera is cloned before any view change. Assigning the clone back later
                // undoes the isometric view, the rotation, the zoom and the projection switch, all
                // of which act on the live camera.
                devDept.Eyeshot.Camera cam = (devDept.Eyeshot.Camera)device.ActiveViewport.Camera.Clone();
                device.SetView(devDept.Eyeshot.viewType.Isometric);
                device.RotateUp(10);
                device.ZoomFit(device.Entities, false, 40);
                device.ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Orthographic;
                device.Invalidate();
                // The bitmap uses the control's current on-screen size, with the fractional part
                // of each dimension dropped.
                System.Drawing.Bitmap image = device.RenderToBitmap(new Size((int)device.ActualWidth, (int)device.ActualHeight));
                device.Invalidate();

                if (image != null)
                {
                    var ms = new MemoryStream();
                    // BMP is uncompressed, so the stored bytes grow with the width times the
                    // height of the view.
                    image.Save(ms,
                        System.Drawing.Imaging.ImageFormat.Bmp);
                    var bytes = ms.ToArray();
                    // The shared CMU-wall object and the passed object receive the same array
                    // reference.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.VisualImage = bytes;
                    cmuBusinessObject.VisualImage = bytes;
                }

                // Restores the saved view state in reverse of how it was changed. The final
                // Invalidate redraws the control with the original look.
                device.ActiveViewport.Camera = cam;
                device.ActiveViewport.Background.TopColor = saveBackColor;
                device.ActiveViewport.CoordinateSystemIcon.Visible = true;
                device.Invalidate();
            }
            catch (Exception ex)
            {
                // On failure the error is only logged, and the VisualImage properties keep their
                // previous values.
                applicationLogger.ErrorAsync("Error in Get3DModelforReportsCMUWall() in reports ", ex);
            }
        }
        /// <summary>
        /// The masonry comparison table: its rows carry the same figures under the same names as
        /// the slab's, so the table is built from a copy of them as slab rows.
        /// </summary>
        public XRTable CreateCompareDataTable(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            // The JSON round trip turns the masonry rows into CBP rows by matching property names.
            // Properties with no counterpart are dropped or left at their defaults, and a null
            // list becomes null.
            return CreateCompareDataTable(Newtonsoft.Json.JsonConvert.DeserializeObject<List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject>>(
                Newtonsoft.Json.JsonConvert.SerializeObject(lstCompetitorObject)));
        }

        //Tension Chart
        public XRChart CreateTensionChart(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            // Builds a bar chart of tension capacity with one series per compared anchor, in list
            // order. An empty list gives a chart with no bars, and a null list throws, which is
            // logged and returns null.
            try
            {
                // Create a chart.
                XRChart chart = new XRChart();
                List<Series> series = new List<Series>();
                ChartTitle title2 = new ChartTitle();

                // BeginInit and EndInit wrap the series and title setup so the chart is
                // initialised once after all of it is assigned.
                chart.BeginInit();
                for (int i = 0; i < lstCompetitorObject.Count; i++)
                {
                    Series series1 = new Series();
                    // The data source is a one-item list, so each series produces exactly one
                    // point.
                    series1.DataSource = new List<AnchorCompareResultObject> { lstCompetitorObject[i] };
                    series1.ArgumentDataMember = "AnchorNameWithBrand";
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                    series1.ValueDataMembersSerializable = "TensionCapacity";
                    // A qualitative argument scale puts each anchor name on its own position on
                    // the X axis instead of treating names as numbers.
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    SideBySideBarSeriesView myView = new SideBySideBarSeriesView();
                    myView.BarWidth = 0.5;
                    // Every bar uses the same solid grey, so bars are told apart by their axis
                    // labels only.
                    myView.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                    myView.FillStyle.FillMode = FillMode.Solid;
                    series1.View = myView;
                    series.Add(series1);
                }

                // The series are assigned as one array, replacing any the chart held.
                chart.SeriesSerializable = series.ToArray();
                title2.Dock = ChartTitleDockStyle.Bottom;
                title2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                title2.Text = LocalizedText.FactoredTensionLoads;
                chart.Padding = new PaddingInfo(1, 1, 1, 1);
                chart.Titles.AddRange(new ChartTitle[] {
                    title2});

                // The diagram is cast to XYDiagram after EndInit. The label width limit of 82
                // wraps long anchor names on the X axis.
                chart.EndInit();
                ((XYDiagram)chart.Diagram).AxisX.Label.MaxWidth = 82;
                // The size is fixed at 322 by 170 report units, whatever the number of bars.
                chart.HeightF = 170f;
                chart.WidthF = 322f;
                return chart;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CreateTensionChart", ex);
                return null;
            }
        }

        //Shear Chart
        public XRChart CreateShearChart(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            // Same layout as the tension chart, but it plots ShearCapacity under the shear title.
            // A change to one chart's styling must be copied to the other to keep them matched.
            try
            {
                // Create a chart.
                XRChart chart = new XRChart();
                List<Series> series = new List<Series>();
                ChartTitle title2 = new ChartTitle();
                chart.BeginInit();
                for (int i = 0; i < lstCompetitorObject.Count; i++)
                {
                    Series series1 = new Series();
                    series1.DataSource = new List<AnchorCompareResultObject> { lstCompetitorObject[i] };
                    series1.ArgumentDataMember = "AnchorNameWithBrand";
                    series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                    series1.ValueDataMembersSerializable = "ShearCapacity";
                    series1.ArgumentScaleType = ScaleType.Qualitative;
                    SideBySideBarSeriesView myView = new SideBySideBarSeriesView();
                    myView.BarWidth = 0.5;
                    myView.Color = System.Drawing.Color.FromArgb(165, 165, 165);
                    myView.FillStyle.FillMode = FillMode.Solid;
                    series1.View = myView;
                    series.Add(series1);
                }

                chart.SeriesSerializable = series.ToArray();
                title2.Dock = ChartTitleDockStyle.Bottom;
                title2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                title2.Text = LocalizedText.FactoredShearLoads;
                chart.Padding = new PaddingInfo(1, 1, 1, 1);
                chart.Titles.AddRange(new ChartTitle[] {
                    title2});

                chart.EndInit();
                ((XYDiagram)chart.Diagram).AxisX.Label.MaxWidth = 82;
                chart.HeightF = 170f;
                chart.WidthF = 322f;
                return chart;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in CreateShearChart", ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a three-row strip: design-proof text, then a divider line, then the capacity with
        /// its unit. Each row has iCount tension cells followed by iCount shear cells, so both
        /// halves line up under the two charts.
        /// </summary>
        public XRTable BuildCapacityIndicator(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            try
            {
                int iCount = lstCompetitorObject.Count;
                bool noData = false;
                // Exactly two anchors are padded to three columns per half, with a blank third
                // cell. For example, two anchors give six cells per row, and cells 2 and 5 are
                // empty. Every other count is kept as it is, so one anchor gives two cells per
                // row.
                if (iCount == 2)
                {
                    iCount = 3;
                    noData = true;
                }

                PaddingInfo pad0 = new PaddingInfo(1, 1, 0, 0);

                XRTable xrtable = new XRTable();
                xrtable.Borders = DevExpress.XtraPrinting.BorderSide.None;
                xrtable.Font = new System.Drawing.Font("Times New Roman", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Fixed position inside its container, at 20 across and 30 down in report units.
                xrtable.LocationF = new System.Drawing.PointF(20, 30);
                xrtable.BeginInit();
                for (int row = 0; row < 3; row++)
                {

                    XRTableRow xrrow = new XRTableRow();

                    if (row == 0)
                    {
                        //set the row height
                        xrrow.HeightF = 5;
                        //label value
                        for (int i = 0; i < iCount; i++)
                        {
                            XRTableCell xrcell = new XRTableCell();
                            xrcell.Padding = pad0;
                            XRLabel xrlbl = new XRLabel();
                            // The non-short-circuit & gives the same result as && here, because
                            // both operands are plain bools. The blank cell is needed because
                            // index 2 does not exist in a two-item list.
                            if (i == 2 & noData)
                            {
                                xrlbl.Text = string.Empty;
                            }
                            else
                            {
                                xrlbl.Text = lstCompetitorObject[i].TensionDesignProof;
                            }

                            xrlbl.BorderWidth = 0f;
                            xrlbl.Padding = new PaddingInfo(1, 1, 1, 0);
                            xrlbl.TextAlignment = TextAlignment.BottomCenter;
                            xrcell.Controls.Add(xrlbl);
                            xrrow.Cells.Add(xrcell);
                        }

                        for (int i = 0; i < iCount; i++)
                        {
                            XRTableCell xrcell = new XRTableCell();
                            xrcell.Padding = pad0;
                            XRLabel xrlbl = new XRLabel();
                            if (i == 2 & noData)
                            {
                                xrlbl.Text = string.Empty;
                            }
                            else
                            {
                                xrlbl.Text = lstCompetitorObject[i].ShearDesignProof;
                            }
                            xrlbl.BorderWidth = 0f;
                            xrlbl.Padding = new PaddingInfo(1, 1, 1, 0);
                            xrlbl.TextAlignment = TextAlignment.BottomCenter;
                            xrcell.Controls.Add(xrlbl);
                            xrrow.Cells.Add(xrcell);
                        }
                    }

                    // The middle row holds one line control per cell. Its height is fixed and the
                    // cells cannot grow.
                    if (row == 1)
                    {
                        //set the row height
                        xrrow.HeightF = 8;
                        //border value
                        for (int i = 0; i < iCount; i++)
                        {
                            XRTableCell xrcell = new XRTableCell();
                            xrcell.HeightF = 2;
                            xrcell.CanGrow = false;
                            XRLine xrLine = new XRLine();
                            if (i == 2 & noData)
                            {
                                xrLine.Padding = new PaddingInfo(0, 0, 0, 0);
                            }
                            else
                            {
                                // Padding of 1, 3, 0 and 8 insets each line within its cell. The
                                // padding cell gets zero padding instead.
                                xrLine.Padding = new PaddingInfo(1, 3, 0, 8);
                            }
                            xrcell.TextAlignment = TextAlignment.TopCenter;
                            xrcell.Controls.Add(xrLine);
                            xrrow.Cells.Add(xrcell);
                        }

                        for (int i = 0; i < iCount; i++)
                        {
                            XRTableCell xrcell = new XRTableCell();
                            xrcell.HeightF = 2;
                            xrcell.CanGrow = false;
                            XRLine xrLine = new XRLine();
                            if (i == 2 & noData)
                            {
                                xrLine.Padding = new PaddingInfo(0, 0, 0, 0);
                            }
                            else
                            {
                                xrLine.Padding = new PaddingInfo(1, 3, 0, 8);
                            }
                            xrcell.TextAlignment = TextAlignment.TopCenter;
                            xrcell.Controls.Add(xrLine);
                            xrrow.Cells.Add(xrcell);
                        }
                    }

                    // The capacity row reads values directly, so a row whose capacity is missing
                    // still needs a numeric default.
                    if (row == 2)
                    {
                        //capacity
                        for (int i = 0; i < iCount; i++)
                        {
                            XRTableCell xrcell = new XRTableCell();
                            xrcell.Padding = pad0;
                            XRLabel xrlbl = new XRLabel();
                            if (i == 2 & noData)
                            {
                                xrlbl.Text = string.Empty;
                            }
                            else
                            {
                                // "#0.000" always shows at least one integer digit and exactly
                                // three decimals, followed by the unit text. For example, 1234.5
                                // gives "1234.500" and 0.25 gives "0.250".
                                xrlbl.Text = $"{lstCompetitorObject[i].TensionCapacity.ToString("#0.000")} {LocalizedText.Unitlbf}";
                            }
                            xrlbl.BorderWidth = 0f;
                            xrlbl.TextAlignment = TextAlignment.TopCenter;
                            xrcell.Controls.Add(xrlbl);
                            xrrow.Cells.Add(xrcell);
                        }

                        for (int i = 0; i < iCount; i++)
                        {
                            XRTableCell xrcell = new XRTableCell();
                            xrcell.Padding = pad0;
                            XRLabel xrlbl = new XRLabel();
                            if (i == 2 & noData)
                            {
                                xrlbl.Text = string.Empty;
                            }
                            else
                            {
                                // Same format applied to shear capacity, filling the shear half of
                                // the row.
                                xrlbl.Text = $"{lstCompetitorObject[i].ShearCapacity.ToString("#0.000")} {LocalizedText.Unitlbf}";
                            }
                            xrlbl.BorderWidth = 0f;
                            xrlbl.TextAlignment = TextAlignment.TopCenter;
                            xrcell.Controls.Add(xrlbl);
                            xrrow.Cells.Add(xrcell);
                        }
                    }

                    xrtable.Rows.Add(xrrow);
                }
                // Sizes the table to its rows and cells before EndInit completes its
                // initialisation.
                xrtable.AdjustSize();
                xrtable.EndInit();
                return xrtable;
            }
            catch (Exception ex)
            {
                // Logs the error and returns null, so the report must handle a missing indicator.
                applicationLogger.ErrorAsync("Error in BuildCapacityIndicator", ex);
                return null;
            }
        }
    }
}
