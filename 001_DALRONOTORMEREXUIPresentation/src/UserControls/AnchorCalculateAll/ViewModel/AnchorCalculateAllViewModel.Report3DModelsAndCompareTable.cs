/*
 * Captures snapshots of three 3D model views and builds a printable comparison table of anchors.
 * The three snapshot methods share one sequence. Each takes the Design control from the view's
 * Grid content, clones the active camera, switches to a fixed viewpoint, renders a bitmap,
 * restores the camera, and stores the bitmap as BMP bytes in the business object's VisualImage.
 * CreateCompareDataTable builds a transposed XRTable with one row per attribute: a header cell
 * first, then one cell per compared anchor in list order. Exceptions are logged through
 * applicationLogger and not rethrown.
 */
using DevExpress.Xpo.DB.Helpers;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.Win32;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Size = System.Drawing.Size;
    /// <summary>
    /// ViewModel class responsible for accepting user inputs for Anchor Calculation and Advises wrong inputs by the user.
    /// </summary>
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Methods/Functions
       

        /// <summary>
        /// Method to get 3D Model for CBP template to include in reports
        /// </summary>    
        public void Get3DModelforReports(RectangularSlabBusinessObject rectangularBusinessObject)
        {
            // The casts and the child index below can throw if the view's content is laid out
            // differently. That exception is caught here, and VisualImage keeps its previous
            // value.
            try
            {
                var layout3DModel = CBP_Layout.Instance;

                // The Design control is taken as the second child of the Grid that forms the
                // singleton layout's Content. Any other element at that index makes the cast fail.
                var design = (devDept.Eyeshot.Control.Design)((System.Windows.Controls.Grid)CBP_Layout.Instance.Content).Children[1];
                // The camera is cloned rather than referenced, so that the SetView call below
                // cannot alter the copy used to restore the user's viewpoint afterwards.
                var flipCurrentCamera = (devDept.Eyeshot.Camera)design.ActiveViewport.Camera.Clone();
                // The top view gives a plan of the slab for the report, whatever angle the user is
                // currently looking from.
                design.SetView(devDept.Eyeshot.viewType.Top);
                design.Invalidate();
                // The bitmap matches the control's current on-screen size. ActualWidth and
                // ActualHeight are doubles, and the int cast truncates them, so 812.7 becomes 812.
                var snapshot = design.RenderToBitmap(new Size((int)design.ActualWidth, (int)design.ActualHeight));
                // Putting the saved camera back right after rendering means the snapshot leaves
                // the interactive view the user sees unchanged.
                design.ActiveViewport.Camera = flipCurrentCamera;
                design.Invalidate();

                // The business object is only updated when a bitmap was produced. Otherwise
                // VisualImage keeps whatever it held before.
                if (snapshot != null)
                {
                    byte[] fileIn = null;
                    using (var ms = new MemoryStream())
                    {
                        // The image is encoded as BMP into memory. ToArray then returns the
                        // stream's contents as a new byte array, which stays valid after the
                        // stream is disposed.
                        snapshot.Save(ms, ImageFormat.Bmp);
                        fileIn = ms.ToArray();
                        ms.SetLength(0);
                    }
                    // The encoded bytes replace any earlier snapshot held by the slab object.
                    rectangularBusinessObject.VisualImage = fileIn;
                }
            }
            catch (Exception ex)
            {
               applicationLogger.ErrorAsync("Error in Get3DModelforReports()", ex);
            }
        }


        /// <summary>
        /// Method to get 3D Model for Soffit Of Deck Member template to include in reports 
        /// </summary>
        public void Get3DModelforReportsSODM(SoffitOfDeckMemberBusinessObject soffitOfDeckMemberBusinessObject)
        {
            // Same guard as the slab snapshot. A failed cast or a missing child is logged, and the
            // soffit object's VisualImage is left as it was.
            try
            {
                var layout3DModel = userControl3DSODM.Instance;
                // The soffit layout is expected to keep its Design control at child index 1 of its
                // Grid content, like the slab layout.
                var design = (devDept.Eyeshot.Control.Design)((System.Windows.Controls.Grid)userControl3DSODM.Instance.Content).Children[1];
                // The camera is cloned before the view changes so it can be restored once
                // rendering is done.
                var flipCurrentCamera = (devDept.Eyeshot.Camera)design.ActiveViewport.Camera.Clone();
                // Unlike the other two snapshots, this one looks along an explicit direction
                // vector (7.5, -7, -4) rather than a standard view type, giving an oblique view of
                // the deck member.
                design.SetView(new devDept.Geometry.Vector3D(7.5, -7, -4));
                design.Invalidate();
                // The render size is taken from the control's current actual size, truncated to
                // whole pixels.
                var snapshot = design.RenderToBitmap(new Size((int)design.ActualWidth, (int)design.ActualHeight));
                // Restoring the cloned camera returns the interactive view to where the user left
                // it.
                design.ActiveViewport.Camera = flipCurrentCamera;
                design.Invalidate();

                if (snapshot != null)
                {
                    byte[] fileIn = null;
                    using (var ms = new MemoryStream())
                    {
                        // The BMP bytes are copied out of the memory stream before it is disposed
                        // at the end of the using block.
                        snapshot.Save(ms, ImageFormat.Bmp);
                        fileIn = ms.ToArray();
                        ms.SetLength(0);
                    }
                    // Assigned only on a successful render, replacing any earlier image on the
                    // soffit object.
                    soffitOfDeckMemberBusinessObject.VisualImage = fileIn;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Get3DModelforReportsSODM()", ex);
            }
        }


        /// <summary>
        /// Method to get 3D Model for Base mounted Equipment template to include in reports (Used in Compare functionality)
        /// </summary>    
        private void Get3DModelforReportsBME(BaseMountedBusinessObject baseMountedBusinessObject)
        {
            // Errors here are logged with a message naming the compare feature, and the base
            // mounted object keeps its previous VisualImage.
            try
            {
                var layout3DModel = userControl3DBME.Instance;

                // This relies on the same layout convention: the Design control sits at index 1 of
                // the view's Grid children.
                var design = (devDept.Eyeshot.Control.Design)((System.Windows.Controls.Grid)userControl3DBME.Instance.Content).Children[1];
                // The camera copy is taken before the top view is applied, so the user's
                // orientation can be put back.
                var flipCurrentCamera = (devDept.Eyeshot.Camera)design.ActiveViewport.Camera.Clone();
                // A top view is used, as for the slab snapshot.
                design.SetView(devDept.Eyeshot.viewType.Top);
                design.Invalidate();
                // The bitmap takes the control's current width and height, truncated to integers.
                var snapshot = design.RenderToBitmap(new Size((int)design.ActualWidth, (int)design.ActualHeight));
                // The camera is restored right after rendering, so the snapshot does not move the
                // on-screen model.
                design.ActiveViewport.Camera = flipCurrentCamera;
                design.Invalidate();

                if (snapshot != null)
                {
                    byte[] fileIn = null;
                    using (var ms = new MemoryStream())
                    {
                        // The bitmap is encoded as BMP into a memory buffer, and ToArray copies
                        // the buffer out.
                        snapshot.Save(ms, ImageFormat.Bmp);
                        fileIn = ms.ToArray();
                        ms.SetLength(0);
                    }
                    // The byte array is stored only when rendering returned a bitmap.
                    baseMountedBusinessObject.VisualImage = fileIn;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Get3DModelforReportsBME() from Compare functionality: ", ex);
            }
        }

        #region CompareReports_anchor in pdf

        /// <summary>
        ///  Method to export xtrareport
        /// </summary>

        public XRTable CreateCompareDataTable(List<AnchorCompareResultObject> lstCompetitorObject)
        {
            // A null or empty list yields an empty table rather than null. A failure inside the
            // try below yields null, so callers must handle both results.
            if (lstCompetitorObject == null || lstCompetitorObject.Count == 0)
                return new XRTable();
         
            try
            {
                // Each compared anchor becomes one data column, so the table has columnCount + 1
                // cells per row, counting the header cell.
                int columnCount = lstCompetitorObject.Count;
                PaddingInfo padding = new PaddingInfo(3, 3, 3, 3);
                // This cell is never added to the table. It only carries a width, set to 200 when
                // more than two anchors are compared, and every data cell copies that width.
                XRTableCell tmp = new XRTableCell();
                if (columnCount>2)
                {
                    tmp.WidthF = 200;
                }
                
                // The table is about to be built row by row. BeginInit and EndInit bracket the
                // construction so layout is settled once at the end.
                var dt = new XRTable();
                dt.Borders = DevExpress.XtraPrinting.BorderSide.All;
                dt.WidthF = 800;
                dt.BeginInit();
                // Eighteen labels are added below. Their positions, 0 to 17, are the row indexes
                // that the switch and the if chain key on, so reordering or inserting a label
                // shifts every row's content.
                List<string> columname = new List<string>();
                columname.Add(LocalizedText.AnchorImage);// Anchor image
                columname.Add(LocalizedText.AnchorName);// anchor nmae
                columname.Add(LocalizedText.AnchorTypeText);// anchor type 
                columname.Add(LocalizedText.Approval);// approval
                columname.Add(LocalizedText.IssuedText);//issued
                columname.Add(LocalizedText.Diameter);//Diameter
                columname.Add(LocalizedText.BaseMaterialConcreteState);//concrete state
                columname.Add(LocalizedText.ConcreteStrength);//Concrete strength
                columname.Add(LocalizedText.LoadState);//load state
                // The trailing comma and space separate the localized label from the subscript
                // symbol that is appended to the header text later on.
                columname.Add(LocalizedText.NominalEmbedment + ", ");//Nominal Embedment
                columname.Add(LocalizedText.InstallationEffectiveEmbedment + ", ");//Installation Embedment"Hef
                columname.Add(LocalizedText.Hmin);//hmin
                columname.Add(LocalizedText.Cmin);//cmin
                columname.Add(LocalizedText.Smin);//smin
                columname.Add(LocalizedText.DesignValid);//design valid
                columname.Add(LocalizedText.TensionCompareReport);//tension compare
                columname.Add(LocalizedText.ShearLabel);// shear compare 
                columname.Add(LocalizedText.InteractionCompareReport);//interaction
                // One table row is built per attribute label. Its first cell is the header, and
                // the rest hold that attribute for each anchor.
                for (int i = 0; i < columname.Count; i++)
                {
                    XRTableRow columns = new XRTableRow();
                    XRTableCell columnhead = new XRTableCell();// collumn header cell
                    columnhead.Padding = padding;
                    // Header cells are widened from 130 to 310 when more than two anchors are
                    // compared, matching the wider data cells.
                    if (columnCount > 2)
                    {
                        columnhead.WidthF = 310;
                    }
                    else
                    {
                        columnhead.WidthF = 130;
                    }
                    // Only the image row's header is aligned middle-left; other headers keep the
                    // default alignment.
                    if (i == 0)
                    {
                        columnhead.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    }
                    // Rows 5, 7 and 9 to 13 carry units. Rows 5 and 7 set plain header text. Rows
                    // 9 to 13 leave the cell text empty and add a child XRLabel, because only a
                    // label with AllowMarkupText renders the size and sub tags.
                    switch (i)
                    {
                        case 5:
                        case 7:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                            string meesureText = LocalizedText.ShortInchMeasurement;
                            string pasText = LocalizedText.PSI;

                            // For row 5 the header becomes the Diameter label, a space, and the
                            // localized short inch unit in parentheses. For example, if the label
                            // is D and the unit is U, the header reads "D (U)".
                            if (i == 5)
                                columnhead.Text = columname[i].ToString() + " " + "(" + meesureText + ")";
                            // Row 7 uses the localized PSI text as its unit instead of the inch
                            // measurement.
                            if (i == 7)
                                columnhead.Text = columname[i].ToString() + " " + "(" + pasText + ")";
                            if (i == 9)
                            {
                                // AutoWidth lets the label size itself to the marked-up text.
                                var textInstallEmbedment = new XRLabel() { AllowMarkupText = true, WordWrap = true, AutoWidth = true };
                                textInstallEmbedment.Text = "<size=11>h<sub>nom</sub></size>";
                                textInstallEmbedment.BorderWidth = 0;
                                // The final text joins the localized label (which ends in ", "),
                                // the subscripted h-nom markup, a space, and the unit in
                                // parentheses.
                                textInstallEmbedment.Text = columname[i].ToString() + textInstallEmbedment.Text + "" + " " + "(" + meesureText + ")";
                                textInstallEmbedment.WordWrap = true;
                                columnhead.Controls.Add(textInstallEmbedment);
                            }
                            if (i == 10)
                            {
                                var textInstallEffectiveEmbedment = new XRLabel() { AllowMarkupText = true, WordWrap = true, AutoWidth = true };
                                textInstallEffectiveEmbedment.Text = "<size=11>h<sub>ef</sub></size>";
                                textInstallEffectiveEmbedment.BorderWidth = 0;
                                // Row 10 follows the same pattern as row 9, with h subscript ef as
                                // the symbol.
                                textInstallEffectiveEmbedment.Text = columname[i].ToString() + textInstallEffectiveEmbedment.Text + " " + "(" + meesureText + ")";
                                columnhead.Controls.Add(textInstallEffectiveEmbedment);
                            }
                            if (i == 11)
                            {
                                var textHmin = new XRLabel() { AllowMarkupText = true, WordWrap = true };
                                textHmin.Text = "<size=11>h<sub>min</sub></size>";
                                textHmin.BorderWidth = 0;
                                // For rows 11 to 13 the header shows only the subscripted symbol
                                // and the unit. The localized text from the list is not included.
                                textHmin.Text = textHmin.Text + " " + "(" + meesureText + ")";
                                columnhead.Controls.Add(textHmin);
                            }
                            if (i == 12)
                            {
                                var textBase = new XRLabel() { AllowMarkupText = true, WordWrap = true };
                                textBase.Text = "<size=11>c<sub>min</sub></size>";
                                textBase.BorderWidth = 0;
                                // This gives c subscript min followed by the unit in parentheses.
                                textBase.Text = textBase.Text + " " + "(" + meesureText + ")";
                                columnhead.Controls.Add(textBase);
                            }
                            if (i == 13)
                            {
                                var textAnchorSpacory = new XRLabel() { AllowMarkupText = true, WordWrap = true };
                                textAnchorSpacory.Text = "<size=11>s<sub>min</sub></size>";
                                textAnchorSpacory.BorderWidth = 0;
                                // This gives s subscript min followed by the unit in parentheses.
                                textAnchorSpacory.Text = textAnchorSpacory.Text + " " + "(" + meesureText + ")";
                                columnhead.Controls.Add(textAnchorSpacory);
                            }
                            break;
                        default:
                            // Rows without a unit use the localized label as plain header text.
                            columnhead.Text = columname[i].ToString();
                            break;
                    }
                    // The header cell is added before the anchor cells, so it is always the
                    // leftmost cell in the row.
                    columns.Cells.Add(columnhead);//add eact colume vertically
                    // Anchors are visited in list order, so column j of every row describes the
                    // same anchor.
                    for (int j = 0; j < columnCount; j++)
                    {
                        // Exactly one of the branches below matches each row index from 0 to 17,
                        // so every row gets one cell per anchor.
                        if (i == 0)
                        {
                            XRTableCell imageReport = new XRTableCell();
                            imageReport.CanGrow = true;
                            // When an anchor has no image, an empty cell is still added. This
                            // keeps the anchor columns aligned across rows.
                            if (lstCompetitorObject[j].AnchorImage != null)
                            {
                                XRPictureBox imgBox = new XRPictureBox();
                                imgBox.BorderWidth = 0;
                                imgBox.WidthF = 140;
                                imgBox.HeightF = 64;
                                imgBox.Sizing = ImageSizeMode.StretchImage;
                                // The anchor's image is passed through GetCachedImage before being
                                // shown. It is stretched to the fixed 140 by 64 box.
                                imgBox.Image = GetCachedImage(lstCompetitorObject[j].AnchorImage);
                                imgBox.ImageAlignment = ImageAlignment.MiddleCenter;
                                imageReport.Controls.Add(imgBox);
                                // The image cell takes the shared data-cell width only when an
                                // image is present.
                                imageReport.WidthF = tmp.WidthF;
                                // The horizontal offset is half the cell width, minus half the
                                // image width, minus 50. With a cell width of 200 this gives 100 −
                                // 70 − 50 = −20.
                                imgBox.LocationF = new PointF(imageReport.WidthF / 2 - imgBox.WidthF / 2 - 50, 0);
                            }
                            columns.Cells.Add(imageReport);
                        }
                        if (i == 1)
                        {
                            var columnName = new XRTableCell();
                            columnName.Text = lstCompetitorObject[j].AnchorName;// assignn anchor name
                            columnName.Padding = padding;
                            columnName.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnName);
                        }
                        if (i == 2)
                        {
                            var columnType = new XRTableCell();
                            columnType.Text = lstCompetitorObject[j].AnchorMaterial;// display anchore type in ui  
                            columnType.Padding = padding;
                            columnType.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnType);
                        }
                        if (i == 3)
                        {
                            var columnapproval = new XRTableCell();
                            // A null or empty approval is shown as "-", so the cell is never
                            // blank.
                            if (!string.IsNullOrEmpty(lstCompetitorObject[j].Approval))
                            {
                                columnapproval.Text = lstCompetitorObject[j].Approval;
                            }
                            else
                            {
                                columnapproval.Text = "-"; // using for getting "-" if no valu is there
                            }
                            columnapproval.Padding = padding;
                            columnapproval.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnapproval);
                        }
                        if (i == 4)
                        {
                            var columnIssued = new XRTableCell();
                            // DateTime.MinValue is treated as "no issue date" and shown as "-".
                            // Other dates show the abbreviated month name, a comma and the
                            // four-digit year, with no space, in the current culture.
                            if (lstCompetitorObject[j].Issued != DateTime.MinValue)
                            {
                                columnIssued.Text = lstCompetitorObject[j].Issued.ToString("MMM,yyyy");// assingn issued month and year 
                            }
                            else
                            {
                                columnIssued.Text = "-";//if no date
                            }
                            columnIssued.Padding = padding;
                            columnIssued.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnIssued);
                        }
                        if (i == 5)
                        {
                            var columnDiameter = new XRTableCell();
                            
                            // Only a null display size becomes "-". An empty string is shown as an
                            // empty cell.
                            columnDiameter.Text = lstCompetitorObject[j].AnchorDisplaySize ?? "-";
                            columnDiameter.Padding = padding;
                            columnDiameter.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnDiameter);
                        }
                        if (i == 6)
                        {
                            var columnConcreteType = new XRTableCell();
                            columnConcreteType.Text = lstCompetitorObject[j].ConcreteState;// assign concret state cracked /uncracked
                            columnConcreteType.Padding = padding;
                            columnConcreteType.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnConcreteType);
                        }
                        if (i == 7)
                        {
                            var columnStrength = new XRTableCell();
                            // The strength is converted with ToString, so its number formatting
                            // follows the current culture.
                            columnStrength.Text = lstCompetitorObject[j].ConcreteStrength.ToString();//asssign concrete strength
                            columnStrength.Padding = padding;
                            columnStrength.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnStrength);
                        }
                        if (i == 8)
                        {
                            var columnSeismic = new XRTableCell();
                            columnSeismic.Text = lstCompetitorObject[j].SeismicDesign;
                            columnSeismic.Padding = padding;
                            columnSeismic.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnSeismic);
                        }
                        if (i == 9)
                        {
                            var columnNominalEmbedment = new XRTableCell();
                            // The value's text is passed to string.Format as the format string
                            // itself, so it comes back unchanged unless that text contains braces.
                            columnNominalEmbedment.Text = string.Format(lstCompetitorObject[j].NominalEmbedment.ToString()); // provide nominal embedment from the calculation entity
                            columnNominalEmbedment.Padding = padding;
                            columnNominalEmbedment.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnNominalEmbedment);
                        }
                        if (i == 10)
                        {
                            var columnInstallEmbedment = new XRTableCell();
                            columnInstallEmbedment.Text = string.Format(lstCompetitorObject[j].EffectiveEmbedment.ToString());// provide installation embedment from the calculation entity
                            columnInstallEmbedment.Padding = padding;
                            columnInstallEmbedment.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnInstallEmbedment);
                        }
                        if (i == 11)
                        {
                            var columnHmin = new XRTableCell();
                            // Hmin, Cmin and Smin are converted in the same way as the embedments,
                            // through ToString passed to string.Format.
                            columnHmin.Text = string.Format(lstCompetitorObject[j].Hmin.ToString());// provide Hmin value from calculation entity
                            columnHmin.Padding = padding;
                            columnHmin.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnHmin);
                        }
                        if (i == 12)
                        {
                            var columnBase = new XRTableCell();
                            columnBase.Text = string.Format(lstCompetitorObject[j].Cmin.ToString()); // provide Cmin value from the calculation entity
                            columnBase.Padding = padding;
                            columnBase.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnBase);
                        }
                        if (i == 13)
                        {
                            var columnAnchorSpacory = new XRTableCell();
                            columnAnchorSpacory.Text = string.Format(lstCompetitorObject[j].Smin.ToString());// provide Smin value from the calculation entity
                            columnAnchorSpacory.Padding = padding;
                            columnAnchorSpacory.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnAnchorSpacory);
                        }
                        if (i == 14)
                        {
                            var columnValid = new XRTableCell();
                            columnValid.Padding = padding;
                            var labelText = new XRLabel();
                            labelText.AutoWidth = true;
                            labelText.BorderWidth = 0;
                            XRPictureBox imageBox = new XRPictureBox();
                            // The design validity flag picks both the icon and the localized
                            // Satisfied or Not Satisfied text for the cell.
                            if (!lstCompetitorObject[j].IsDesignValid)
                            {
                                imageBox.Image = GetCachedImage(this._invalidImage);
                                labelText.Text = LocalizedText.NotSatisfied;// Dispaly the image and text for not statisfied
                            }
                            else
                            {
                                imageBox.Image = GetCachedImage(this._validImage);
                                labelText.Text = LocalizedText.Satisfied;// display the image and text for statisfied
                            }
                            columnValid.Controls.Add(labelText);
                            imageBox.BorderWidth = 0;
                            imageBox.WidthF = 40;
                            imageBox.HeightF = 25;
                            // The icon is placed 90 units from the cell's left edge, to the right
                            // of the auto-sized label.
                            imageBox.LocationF = new PointF(90, 0);
                            columnValid.Controls.Add(imageBox);
                            columnValid.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnValid);
                        }
                        if (i == 15)
                        {
                            var columnTension = new XRTableCell();
                            columnTension.Padding = padding;
                            var label = new XRLabel();
                            label.BorderWidth = 0;
                            label.WidthF = 120;
                            // The format uses group separators and exactly three decimals with no
                            // space before the percent sign. In an en-US culture, 1234.5 becomes
                            // "1,234.500%".
                            label.Text = string.Format("{0:#,0.000}%", lstCompetitorObject[j].TensionUtilizitaion);
                            columnTension.Controls.Add(label);
                            columnTension.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnTension);
                        }
                        if (i == 16)
                        {
                            var columnShear = new XRTableCell();
                            columnShear.Padding = padding;
                            var label = new XRLabel();
                            label.BorderWidth = 0;
                            label.WidthF = 120;
                            // The shear format puts a space before the percent sign, so 87.25
                            // becomes "87.250 %".
                            label.Text = string.Format("{0:#,0.000} %", lstCompetitorObject[j].ShearUtilizitaion);
                            columnShear.Controls.Add(label);
                            columnShear.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnShear);
                        }
                        if (i == 17)
                        {
                            var columnInteraction = new XRTableCell();
                            columnInteraction.Padding = padding;
                            var label = new XRLabel();
                            label.BorderWidth = 0;
                            label.WidthF = 120;
                            // Interaction uses the same spaced format as shear, for example
                            // "100.000 %".
                            label.Text = string.Format("{0:#,0.000} %", lstCompetitorObject[j].CombinationUtilizitaion);
                            columnInteraction.Controls.Add(label);
                            XRPictureBox Invalid_ValidImage = new XRPictureBox();

                            // The success and error icons are loaded and cached in fields on first
                            // use. Later anchors and later calls reuse them instead of loading the
                            // files again.
                            if (_groupValidationSuccessImage == null)
                            {
                                _groupValidationSuccessImage = GetCachedImage(DALRONO.TORMEREX.Shared.Utilities.LoadImage(@"\Images\GroupValidation-Success.png"));
                            }
                            if (_groupValidationErrorImage == null)
                            {
                                _groupValidationErrorImage = GetCachedImage(DALRONO.TORMEREX.Shared.Utilities.LoadImage(@"\Images\GroupValidation-Error.png"));
                            }
                            // Success requires a utilization strictly above 0 and at most 100. For
                            // example, 100 gives success, while 0 and 100.001 both give the error
                            // icon.
                            Invalid_ValidImage.Image = lstCompetitorObject[j].CombinationUtilizitaion <= 100 && lstCompetitorObject[j].CombinationUtilizitaion > 0 ?
                                                       _groupValidationSuccessImage : _groupValidationErrorImage;
                            Invalid_ValidImage.BorderWidth = 0;
                            Invalid_ValidImage.WidthF = 40;
                            Invalid_ValidImage.HeightF = 40;
                            // The status icon sits 80 units from the left, beside the 120-wide
                            // percentage label.
                            Invalid_ValidImage.LocationF = new PointF(80, 0);
                            columnInteraction.Controls.Add(Invalid_ValidImage);
                            columnInteraction.WidthF = tmp.WidthF;
                            columns.Cells.Add(columnInteraction);
                        }
                    }
                    // The row is added only after it holds a cell for every anchor.
                    dt.Rows.Add(columns);
                }
                // AdjustSize recalculates the table's size from its rows and cells before EndInit
                // completes the initialization started earlier.
                dt.AdjustSize();
                dt.EndInit();
                return dt;
            }
            catch (Exception ex)
            {
                // On any exception the partial table is discarded and null is returned. This
                // differs from the empty table returned for an empty input list.
                applicationLogger.ErrorAsync("Error in CreateCompareDataTable", ex);
                return null;
            }
        }

    }
    #endregion
    #endregion
}
