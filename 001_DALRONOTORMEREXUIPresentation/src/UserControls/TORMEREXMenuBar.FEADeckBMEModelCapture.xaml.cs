/*
 * Renders three 3D views to images and stores each one on a business-object singleton: the FEA
 * stress heat map, the soffit-of-deck model and the base-mounted equipment model. Each method
 * finds an Eyeshot Design control as child 1 of a Grid that it reaches through the host's content.
 * It clones the camera, changes the view, renders a bitmap at the control's current size and saves
 * it as BMP bytes. Those bytes go through SevenZip.Helper.Compress, the result replaces the stored
 * image, and the saved camera is put back. Exceptions are logged through _applicationLogger and
 * not rethrown, so the caller cannot tell whether an image was stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using Application = System.Windows.Application;
using Grid = System.Windows.Controls.Grid;
using UserControl = System.Windows.Controls.UserControl;


namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : UserControl
    {
        #region 3DModel
        /// <summary>
        /// Captures the stress heat map into the rectangular slab's VisualFEAImage, then closes the
        /// heat map window.
        /// </summary>
        public void GetFEA3DModel()
        {
            try
            {
                var heatMapContent = HeatMapContent;
                // When HeatMapContent is not set, the first open window titled PlateStressModel is
                // used instead; if neither exists, nothing is captured or changed.
                if (heatMapContent == null)
                    heatMapContent = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.Title == LocalizedText.PlateStressModel);

                if (heatMapContent != null) 
                {
                    var win = Application.Current.Windows[0];
                    // Reached dynamically, the host's Content.Content must be a Grid whose child 1
                    // is the Design. Any other layout throws, and the catch block logs it.
                    var grid = (Grid)(heatMapContent as dynamic).Content.Content;
                    var _design = (Design)grid.Children[1];

                    // A Design that is not loaded or not visible cannot be rendered. The existing
                    // stored image is kept, and it is compressed in place only while it is still
                    // raw BMP. An image already compressed fails the BMP check and is left alone.
                    if (!_design.IsLoaded || !_design.IsVisible)
                    {
                        var feaImage = RectangularSlab.Instance._rectangularSlabBusinessObject.VisualFEAImage;

                        if (ImageHelper.IsBmpImage(feaImage))
                        {
                            using (Stream Instream = new MemoryStream(feaImage))
                            {
                                using (Stream OutStream = new MemoryStream())
                                {

                                    SevenZip.Helper.Compress(Instream, OutStream);
                                    RectangularSlab.Instance._rectangularSlabBusinessObject.VisualFEAImage = ((MemoryStream)OutStream).ToArray();
                                    // ToArray has already copied the bytes, so emptying the stream
                                    // does not affect the stored array.
                                    OutStream.SetLength(0);


                                }
                            }
                        }
                        return;
                    }


                 
                    // The grid is hidden and the background top colour set to white for the
                    // capture only; the previous colour is saved and restored after rendering.
                    _design.ActiveViewport.Grid.Visible = false;
                    var Previousbrush = _design.ActiveViewport.Background.TopColor;
                    _design.ActiveViewport.Background.TopColor = Brushes.White;

                    // The camera is cloned before SetView(Right) so the user's original view can
                    // be put back once the bitmap is taken.
                    var camera = (Camera)_design.ActiveViewport.Camera.Clone();
                    _design.SetView(viewType.Right, false, false);
                    _design.Invalidate();

                    _design.ActiveViewport.CoordinateSystemIcon.Visible = false;
                    _design.ActiveViewport.Camera.ProjectionMode = projectionType.Perspective;

                    // Only the first legend is adjusted for the capture.
                    var _p = _design.ActiveViewport.Legends.ToList().FirstOrDefault();
                    _p.Position = new System.Drawing.Point(5, 10);
                    var prev_itemsize = _p.ItemSize;
                    // Legend item size, fonts and position are enlarged for the image. Afterwards
                    // ItemSize gets its saved value back, but font sizes and position are reset to
                    // fixed values (11, 11 and point 8,42).
                    _p.ItemSize = new System.Drawing.Size(12, 25);
                    _p.TitleFontSize = 20;
                    _p.FontSize = 18;
                    _p.FontFamily = new System.Windows.Media.FontFamily("Tahoma");

                    // A checked mesh-outline flag selects plain Shaded, and an unchecked flag
                    // selects ShadedWithEdges.
                    if (Globals.Default.IsFEAMeshOutlinesChecked)
                        _design.ActiveViewport.DisplayMode = displayType.Shaded;
                    else
                        _design.ActiveViewport.DisplayMode = displayType.ShadedWithEdges;

                    // Labels whose Uid is "anchorNumber" follow the anchor-numbering flag. When
                    // Labels is null or empty, neither branch runs and their visibility is left
                    // unchanged.
                    if (Globals.Default.IsFEAAnchorNumberingChecked && _design.ActiveViewport.Labels != null && _design.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (var item in _design.ActiveViewport.Labels)
                        {
                            if (item.Uid == "anchorNumber")
                            {
                                item.Visible = true;
                            }
                        }
                    }
                    else if (Globals.Default.IsFEAAnchorNumberingChecked == false && _design.ActiveViewport.Labels != null && _design.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (var item in _design.ActiveViewport.Labels)
                        {
                            if (item.Uid == "anchorNumber")
                            {
                                item.Visible = false;
                            }
                        }
                    }
                    _design.Invalidate();


                    // The max-stress label follows its own flag, and nothing happens when no label
                    // has that Uid.
                    devDept.Eyeshot.Control.Labels.Label labelPoint = _design.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint");

                    if (labelPoint != null)
                        labelPoint.Visible = Globals.Default.IsFEAMaxStressIndicatorChecked;


                    // The cast truncates fractional sizes, so an ActualWidth of 812.6 renders 812
                    // pixels wide.
                    var bitmap = _design.RenderToBitmap(new System.Drawing.Size((int)_design.ActualWidth, (int)_design.ActualHeight));
                    _design.Invalidate();

                    // A null bitmap leaves the previously stored image unchanged, while the view
                    // settings below are still restored.
                    if (bitmap != null)
                    {
                        byte[] feaImage = null;
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Saving as BMP gives uncompressed bytes in the same format that
                            // IsBmpImage checks for in the early-return path.
                            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                            feaImage = ms.ToArray();
                            ms.SetLength(0);
                        }

                        using (Stream ms_in = new MemoryStream(feaImage))
                        {
                            using (Stream ms_out = new MemoryStream())
                            {
                                SevenZip.Helper.Compress(ms_in, ms_out);
                                RectangularSlab.Instance._rectangularSlabBusinessObject.VisualFEAImage = ((MemoryStream)ms_out).ToArray();
                                ms_out.SetLength(0);
                            }
                            ms_in.SetLength(0);
                        }
                    }

                    // Set camera back to original
                    _design.ActiveViewport.Camera = camera;
                    // Colour, axis icon and legend are restored so the on-screen view matches its
                    // pre-capture look; the grid, display mode and label visibility set above are
                    // not reverted.
                    _design.ActiveViewport.Background.TopColor = Previousbrush;
                    _design.ActiveViewport.CoordinateSystemIcon.Visible = true;
                    _p.TitleFontSize = 11;
                    _p.FontSize = 11;
                    _p.Position = new System.Drawing.Point(8, 42);
                    _p.ItemSize = prev_itemsize;
                    _design.Invalidate();

                    // Every open window titled PlateStressModel is closed once the image has been
                    // captured, whichever host was used.
                    if (heatMapContent != null)
                    {
                        foreach (System.Windows.Window w in Application.Current.Windows)
                        {
                            if (w.Title == LocalizedText.PlateStressModel)
                            {
                                w.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so VisualFEAImage may keep its earlier value.
                _applicationLogger.ErrorAsync("Error in TORMEREXMenuBar - GetFEA3DModel() while Saving", ex);
            }

        }

        /// <summary>
        /// Captures the soffit-of-deck 3D view into SoffitOfDeckMember's VisualImage, and restores
        /// the camera once the bitmap has been rendered.
        /// </summary>
        public void GetDeck3DModel()
        {
            #region

            try
            {
                var dummy = userControl3DSODM.Instance;
                var _grid = (Grid)userControl3DSODM.Instance.Content;
                // The same layout rule applies here: the Design must be child 1 of the control's
                // Grid content.
                var _design = (Design)_grid.Children[1];
                var camera = (Camera)_design.ActiveViewport.Camera.Clone();
                // A fixed view direction vector, followed by a 10-degree upward rotation and a
                // zoom-to-fit on all entities, gives a repeatable framing whatever the user's
                // current view is.
                _design.SetView(new Vector3D(7.5, -7.00, -4.00), true,0,false);
                _design.RotateUp(10.0);
                _design.ZoomFit(_design.Entities, false, UpdateCheckDealyinSec);
                _design.Invalidate();
                var bitmap = _design.RenderToBitmap(new System.Drawing.Size((int)_design.ActualWidth,(int)_design.ActualHeight));
                // Set camera back to original
                _design.ActiveViewport.Camera = camera;
                _design.Invalidate();

                // With a null bitmap, VisualImage keeps its previous value.
                if (bitmap != null)
                {
                    byte[] plateSetImage = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        plateSetImage = ms.ToArray();
                        ms.SetLength(0);
                    }

                    using (Stream ms_in = new MemoryStream(plateSetImage))
                    {
                        using (Stream ms_out = new MemoryStream())
                        {
                            // The stored value is the output of Compress rather than the raw BMP
                            // bytes.
                            SevenZip.Helper.Compress(ms_in, ms_out);
                            SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.VisualImage = ((MemoryStream)ms_out).ToArray();
                            ms_out.SetLength(0);
                        }
                        ms_in.SetLength(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged without rethrowing, so a failed capture leaves the stored
                // image untouched.
                _applicationLogger.ErrorAsync("Error while executing GetDeck3DModel() method", ex);
            }


            #endregion

        }

        /// <summary>
        /// Captures the base-mounted equipment 3D view into BaseMounted's VisualImage, following
        /// the same steps as GetDeck3DModel but with the ISO_2 preset view.
        /// </summary>
        private void GetBME3DModel()
        {
            #region

            try
            {
                var dummy = userControl3DBME.Instance;
                var _grid = (Grid)userControl3DBME.Instance.Content;
                // The BME control's Grid must also hold the Design as child 1.
                var _design = (Design)_grid.Children[1];

                var camera = (Camera)_design.ActiveViewport.Camera.Clone();
                // The ISO_2 preset replaces the fixed vector used for the deck view. The upward
                // rotation and zoom-to-fit that follow match GetDeck3DModel.
                _design.SetView(viewType.ISO_2, true, false, 0, false);
                _design.RotateUp(10.0);
                _design.ZoomFit(_design.Entities, false, UpdateCheckDealyinSec);
                _design.Invalidate();
                var bitmap = _design.RenderToBitmap(new System.Drawing.Size((int)_design.ActualWidth, (int)_design.ActualHeight));
                // The saved camera is restored straight after rendering, so the user's view
                // changes only during the capture.
                _design.ActiveViewport.Camera = camera;
                _design.Invalidate();

                if (bitmap != null)
                {
                    byte[] plateSetImage = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        plateSetImage = ms.ToArray();
                        ms.SetLength(0);
                    }

                    using (Stream ms_in = new MemoryStream(plateSetImage))
                    {
                        using (Stream ms_out = new MemoryStream())
                        {
                            SevenZip.Helper.Compress(ms_in, ms_out);
                            // The compressed bytes replace any earlier VisualImage.
                            BaseMounted.Instance._baseMountedBusinessObject.VisualImage = ((MemoryStream)ms_out).ToArray();
                            ms_out.SetLength(0);
                        }
                        ms_in.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, and the previous VisualImage remains
                // in place.
                _applicationLogger.ErrorAsync("Error while executing GetBME3DModel() method", ex);
            }

            #endregion
        }
        #endregion
    }
}
