/*
 * Sends design-file details to a remote analytics service and captures snapshots of the current 3D
 * design view so they can be stored with the design. AssignLapSliceRequest builds a file-details
 * request from a lap-splice object and global settings. It sends the request through
 * InsertFileDetails on save-as and through UpdateFileDetails otherwise, then stores the returned
 * identifier on the analytics request. Each service call is skipped when the Environment app
 * setting is "Beta" or no internet connection is found. SaveVisualModel picks a capture routine
 * from the globally selected design preset; the capture routines shown here render an Eyeshot
 * Design control taken from the second child of a layout singleton's Grid, compress the image
 * bytes and write them to the matching business-object singleton's VisualImage. Apart from
 * ConvertData, each method catches and logs its own exceptions instead of throwing.
 */
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpo.DB.Helpers;
using Newtonsoft.Json.Bson;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;


namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    using UIPresentation = global::DALRONO.TORMEREX.UIPresentation;
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : UserControl
    {
        /// <summary>
        /// Returns true only when the call runs outside Beta and the service hands back text that
        /// IsGuid accepts. That text is stored as ObjDesignAnalyticsModel.FileAnalyticsID, on the
        /// same request object that UpdateFileDetails is given. Beta, a reply that is not an
        /// identifier, and any exception all give false without rethrowing.
        /// </summary>
        public bool AssignLapSliceRequest(LapSpliceBusinessObject lapSplice, Services.Request.DesignAnalyticsRequest ObjDesignAnalyticsModel, bool isSaveAs)
        {
            var result = true;
            try
            {
                // The same Beta check is repeated inside InsertFileDetails and UpdateFileDetails.
                // This outer check returns false with a debug log before any request object is
                // built.
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {

                    // Name, method and preset come from the lap-splice object, while type, unit
                    // and version come from Shared.Globals.Default. A null SelectedDesignMethod or
                    // Name throws NullReferenceException here, and the catch turns that into a
                    // false result.
                    var InsertFileDetailsRequest = new Services.Request.FileDetailsAPI()
                    {
                        DesignFileName = lapSplice.DesignName,
                        DesignMethod = lapSplice.SelectedDesignMethod.Name.ToString(),
                        DesignPreset = lapSplice.SelectedDesignPreset.ToString(),
                        DesignType = Shared.Globals.Default.DesignType.ToString(),
                        DesignUnit = Shared.Globals.Default.CurrentDesignUnit.ToString(),
                        VersionNumber = Shared.Globals.Default.ApplicationVersion.ToString(),
                        UserID = lapSplice.Email
                    };
                    string fileAnalyticsId = null;
                    // Save-as goes through InsertFileDetails; a plain save goes through
                    // UpdateFileDetails, which also gets the existing analytics request. Both
                    // return the raw response body, or an empty string when no request was made.
                    if (isSaveAs)
                    {
                        fileAnalyticsId = InsertFileDetails(InsertFileDetailsRequest);
                    }
                    else
                    {
                        fileAnalyticsId = UpdateFileDetails(InsertFileDetailsRequest, ObjDesignAnalyticsModel);
                    }

                    // Both helpers return the response body whatever the HTTP status, so this
                    // check is the only thing that separates an identifier from an error body or
                    // an empty string. When the check fails, the FileAnalyticsID already on the
                    // request is left as it was.
                    if (IsGuid(fileAnalyticsId))
                    {
                        ObjDesignAnalyticsModel.FileAnalyticsID = fileAnalyticsId;
                    }
                    else
                    {
                        _applicationLogger.WarningAsync($"DesignID not generated for User :{lapSplice.Email}");
                        result = false;
                    }
                }
                else
                {
                    _applicationLogger.DebugAsync("DesignID not generated for beta version users" + lapSplice.Email);
                    result = false;
                }


            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in PrintDesign-AssignLapSliceRequest:", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// The response body is taken as the identifier before the status is checked, so an error
        /// body is returned as well; the status branches only choose a log message. An empty string
        /// comes back for Beta, no connection or an exception, and a null Content is returned as
        /// null.
        /// </summary>
        public string InsertFileDetails(Services.Request.FileDetailsAPI ObjfileDetailsRequest)
        {
            string id = string.Empty;

            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    RequestHandler objHandler = new RequestHandler();
                    // The connectivity check runs before any request is sent, so an offline user
                    // gets the empty string and a debug log instead of a network exception.
                    if (Utilities.IsActiveInternetConnection())
                    {
                        var response = objHandler.InsertFileInfo(ObjfileDetailsRequest);
                        id = response.Content;
                        // The SC6001 and EC5006 checks only decide whether a debug message is
                        // written. A body without the expected code is still returned, with no log
                        // entry.
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            if (response.Content != null && response.Content.Contains("SC6001"))
                            {
                                _applicationLogger.DebugAsync("Insert File Details API data sent Success");
                            }

                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (response.Content != null && response.Content.Contains("EC5006"))
                            {
                                _applicationLogger.DebugAsync("BadRequest - Insert File Details API data sent Failed");
                            }
                        }
                        else
                        {
                            _applicationLogger.DebugAsync("Insert File Details API data sent Failed");
                        }
                    }
                    else
                    {
                        _applicationLogger.DebugAsync("Insert File Details API data sent Failed due to No InternetConnection");
                    }

                }
                else
                {
                    _applicationLogger.DebugAsync("File Details API data is not sent to API for beta users");
                }
            }
            catch (Exception ex)
            {

                _applicationLogger.ErrorAsync("Error occurred during InsertFileDetails", ex);
            }
            return id;

        }
        /// <summary>
        /// Follows the same steps as InsertFileDetails but calls UpdateFileInfo, passing the
        /// analytics request alongside the file details. The return rules are the same: the raw
        /// body on any status, and an empty string for Beta, no connection or an exception.
        /// </summary>
        public string UpdateFileDetails(Services.Request.FileDetailsAPI ObjfileDetailsRequest, Services.Request.DesignAnalyticsRequest designAnalyticsRequest)
        {
            string id = string.Empty;

            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    RequestHandler objHandler = new RequestHandler();
                    if (Utilities.IsActiveInternetConnection())
                    {
                        var response = objHandler.UpdateFileInfo(ObjfileDetailsRequest, designAnalyticsRequest);
                        // As in InsertFileDetails, the body is captured before the status check,
                        // so AssignLapSliceRequest has to rely on IsGuid to reject error bodies.
                        id = response.Content;
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            if (response.Content != null && response.Content.Contains("SC6001"))
                            {
                                _applicationLogger.DebugAsync("Update File Details API data sent Success");
                            }

                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (response.Content != null && response.Content.Contains("EC5006"))
                            {
                                _applicationLogger.DebugAsync("BadRequest - Update File Details API data sent Failed");
                            }
                        }
                        else
                        {
                            _applicationLogger.DebugAsync("Update File Details API data sent Failed");
                        }
                    }
                    else
                    {
                        _applicationLogger.DebugAsync("Update File Details API data sent Failed due to No InternetConnection");
                    }
                }
                else
                {
                    _applicationLogger.DebugAsync("Update File Details API data is not sent to API for beta users");
                }
            }
            catch (Exception ex)
            {

                _applicationLogger.ErrorAsync("Error occurred during UpdateFileDetails", ex);
            }
            return id;

        }
        /// <summary>
        /// Queries the service with only the analytics request and returns the raw response body
        /// unparsed, so callers must interpret it themselves. An empty string comes back in the
        /// Beta, offline and exception cases.
        /// </summary>
        public string GetDesignFileDetails(DesignAnalyticsRequest designAnalyticsRequest)
        {
            string id = string.Empty;

            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    RequestHandler objHandler = new RequestHandler();
                    if (Utilities.IsActiveInternetConnection())
                    {
                        var response = objHandler.GetDesignFileInfo(designAnalyticsRequest);
                        id = response.Content;
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            if (response.Content != null && response.Content.Contains("SC6001"))
                            {
                                _applicationLogger.DebugAsync("DesignFileID info received");
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (response.Content != null && response.Content.Contains("EC5006"))
                            {
                                _applicationLogger.DebugAsync("DesignFileID info not received due to bad request");
                            }
                        }
                        else
                        {
                            _applicationLogger.DebugAsync("DesignFileID info not received");
                        }
                    }
                    else
                    {
                        _applicationLogger.DebugAsync("DesignFileID info not received due to No InternetConnection");
                    }
                }
                else
                {
                    _applicationLogger.DebugAsync("GetDesignFileDetails is stopped for Beta version users");
                }
            }
            catch (Exception ex)
            {

                _applicationLogger.ErrorAsync("Error occurred during GetDesignFileDetails", ex);
            }
            return id;
        }
        /// <summary>
        /// Pads each part to two digits and the year to four, so 9 seconds becomes 09 and 7 minutes
        /// becomes 07. Hours use the 24-hour clock, so 2 in the afternoon becomes 14.
        /// </summary>
        public string ConvertData(DateTime datetimeInfo)
        {
            DateTime submitTime = datetimeInfo;
            // The slashes, space and colons are literals in the composite format, so they stay the
            // same under any culture. The zzz part is the signed hour and minute offset, for
            // example +05:30.
            string newSubmitTime = string.Format("{0}/{1}/{2} {3}:{4}:{5} {6}",
             submitTime.ToString("MM"),
             submitTime.ToString("dd"),
             submitTime.ToString("yyyy"),
             submitTime.ToString("HH"),
             submitTime.ToString("mm"),
             submitTime.ToString("ss"),
             submitTime.ToString("zzz"));

            return newSubmitTime;
        }
        /// <summary>
        /// Works on the RectangularSlab singleton's own business object. Errors are only logged, so
        /// the caller gets no signal when the calculation fails.
        /// </summary>
        public void CallCalculations(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            try
            {
                // CanCalculate is set before the call, so the flag is already raised when
                // CalculateRectangularSlab runs.
                RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                RectangularSlab.Instance.CalculateRectangularSlab();

            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error CallCalsCustomAnchor:", ex);
            }


        }
        /// <summary>
        /// Chooses the capture from Globals.Default.SelectedDesignPreset rather than from an
        /// argument, so that preset must already match the design being saved. Presets with no case
        /// here store no image.
        /// </summary>
        public void SaveVisualModel()
        {
            try
            {
                switch (Shared.Globals.Default.SelectedDesignPreset)
                {
                    // The five PIR presets share a single capture routine, which writes to
                    // whichever of their singletons matches the preset.
                    case DesignPresets.StarterBar:
                    case DesignPresets.LapSplice:
                    case DesignPresets.ShearDowels:
                    case DesignPresets.SpecialMomentFrame:
                    case DesignPresets.SpecialStructuralWall:
                        GetVisualModel();
                        break;
                    case DesignPresets.RectangularSlab:
                    case DesignPresets.Precast:
                        Get3DModel();
                        // The extra FEA capture runs only when the FEAEnabled setting is exactly
                        // the lowercase string "true", IsFEAStatusValid is set, and FEAStatus is
                        // Success or InValidPreset. Get3DModel has already run whatever these
                        // checks give.
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true" && RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid)
                        {
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus == FEAStatus.Success ||
                                RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus == FEAStatus.InValidPreset)
                            {
                                GetFEA3DModel();
                            }
                        }
                        break;
                    case DesignPresets.SlabOnDeck:
                        GetDeck3DModel();
                        break;
                    case DesignPresets.BasePlate:
                        GetBME3DModel();
                        break;
                    case DesignPresets.MasonryWall:
                        GetMasonry3DModel();
                        break;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while executing SaveVisualModel() method", ex);
            }
        }
        /// <summary>
        /// Takes the PIR_Layout singleton's Design control, which must be the second child of its
        /// Grid content. Any other layout makes the cast throw, and the catch only logs it.
        /// </summary>
        public void GetVisualModel()
        {

            try
            {
                UIPresentation.UserControls.Modeling.PIR_Layout visualModel = UIPresentation.UserControls.Modeling.PIR_Layout.Instance;

                devDept.Eyeshot.Control.Design ds = (devDept.Eyeshot.Control.Design)((Grid)visualModel.Content).Children[1];

                // Renders at a fixed 800 by 800 pixels with the camera left exactly as the user
                // set it, unlike the 3D captures below.
                Bitmap image = ds.RenderToBitmap(new System.Drawing.Size(800, 800));

                if (image != null)
                {
                    // The bitmap is PNG-encoded and then passed through SevenZip.Helper.Compress,
                    // so VisualImage holds compressed PNG bytes rather than raw pixels.
                    byte[] imageBytes = null;
                    using (MemoryStream msImage = new MemoryStream())
                    {
                        // Convert Image to byte[]
                        image.Save(msImage, System.Drawing.Imaging.ImageFormat.Png);
                        imageBytes = msImage.ToArray();
                        // ToArray has already copied the bytes, so clearing the stream before
                        // disposal leaves imageBytes intact. The same holds for the later
                        // SetLength(0) calls.
                        msImage.SetLength(0);

                    }


                    if (imageBytes != null)
                    {
                        using (Stream sILeft = new MemoryStream(imageBytes))
                        {
                            using (Stream sOLeft = new MemoryStream())
                            {
                                SevenZip.Helper.Compress(sILeft, sOLeft);
                                byte[] data = ((MemoryStream)sOLeft).ToArray();
                                // Lists the same five presets that SaveVisualModel sends here. A
                                // preset outside these five leaves the compressed data unstored.
                                switch (Shared.Globals.Default.SelectedDesignPreset)
                                {
                                    case DesignPresets.LapSplice:
                                        LapSplice.Instance._lapspliceBusinessObject.VisualImage = data;
                                        break;
                                    case DesignPresets.ShearDowels:
                                        ShearDowels.Instance._shearDowelsBusinessObject.VisualImage = data;
                                        break;
                                    case DesignPresets.SpecialMomentFrame:
                                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.VisualImage = data;
                                        break;
                                    case DesignPresets.SpecialStructuralWall:
                                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.VisualImage = data;
                                        break;
                                    case DesignPresets.StarterBar:
                                        StarterBar.Instance._starterBarBusinessObject.VisualImage = data;
                                        break;
                                }

                                sOLeft.SetLength(0);
                            }

                            sILeft.SetLength(0);
                        }


                    }


                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while executing GetVisualModel() method", ex);
            }
        }
        /// <summary>
        /// Renders the rectangular slab from a fixed viewpoint at the control's on-screen size and
        /// then restores the user's camera, so the snapshot does not depend on how the view was
        /// left.
        /// </summary>
        public void Get3DModel()
        {

            try
            {
                UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View.CBP_Layout visualModel = UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View.CBP_Layout.Instance;

                // Like GetVisualModel, this relies on the Design control being the second child of
                // the layout's Grid.
                devDept.Eyeshot.Control.Design ds = (devDept.Eyeshot.Control.Design)((Grid)visualModel.Content).Children[1];

                // Store the current camera
                // Create a clone (copy) of the camera
                devDept.Eyeshot.Camera cameraClone = (devDept.Eyeshot.Camera)ds.ActiveViewport.Camera.Clone();

                // The view direction (9, -9, 18) followed by RotateUp(10) gives a fixed oblique
                // angle. ZoomFit then frames all entities, with UpdateCheckDealyinSec passed as
                // its third argument.
                ds.SetView(new devDept.Geometry.Vector3D(9, -9, 18), true,0,false);
                ds.RotateUp(10);
                ds.ZoomFit(ds.Entities,false,UpdateCheckDealyinSec);
                ds.Invalidate();

                // The size is ActualWidth and ActualHeight truncated to int, so the bitmap matches
                // the control's laid-out size rather than a fixed square.
                Bitmap image = ds.RenderToBitmap(new System.Drawing.Size((int)ds.ActualWidth, (int)ds.ActualHeight));
                // Restoring the clone made before SetView undoes SetView, RotateUp and ZoomFit, so
                // the user's view returns right after the snapshot.
                ds.ActiveViewport.Camera = cameraClone;
                ds.Invalidate();

                if (image != null)
                {
                    // Unlike GetVisualModel, this encodes the image as BMP before compression, so
                    // VisualImage holds compressed bitmap bytes.
                    byte[] imageBytes = null;
                    using (MemoryStream msImage = new MemoryStream())
                    {
                        // Convert Image to byte[]
                        image.Save(msImage, System.Drawing.Imaging.ImageFormat.Bmp);
                        imageBytes = msImage.ToArray();
                        msImage.SetLength(0);
                    }


                    using (Stream sILeft = new MemoryStream(imageBytes))
                    {
                        using (Stream sOLeft = new MemoryStream())
                        {
                            SevenZip.Helper.Compress(sILeft, sOLeft);
                            // SaveVisualModel routes both RectangularSlab and Precast here, so
                            // either preset writes into the RectangularSlab singleton's business
                            // object.
                            RectangularSlab.Instance._rectangularSlabBusinessObject.VisualImage = ((MemoryStream)sOLeft).ToArray();

                            sOLeft.SetLength(0);
                        }

                        sILeft.SetLength(0);
                    }

                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while executing Get3DModel() method", ex);
            }
        }
        /// <summary>
        /// Follows the same capture steps as Get3DModel but starts from the top view and passes 20
        /// as ZoomFit's third argument. The compressed BMP bytes are stored on the MasonryCMUWall
        /// singleton's CMUWall business object.
        /// </summary>
        public void GetMasonry3DModel()
        {
            try
            {
                UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_Layout visualModel = UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View.CMUWall_Layout.Instance;

                devDept.Eyeshot.Control.Design ds = (devDept.Eyeshot.Control.Design)((Grid)visualModel.Content).Children[1];

                // Store the current camera
                // Create a clone (copy) of the camera
                devDept.Eyeshot.Camera cameraClone = (devDept.Eyeshot.Camera)ds.ActiveViewport.Camera.Clone();

                // RotateUp(10) is applied after the top view is set, and ZoomFit then frames every
                // entity before rendering.
                ds.SetView(devDept.Eyeshot.viewType.Top);
                ds.RotateUp(10);
                ds.ZoomFit(ds.Entities,false,20);
                ds.Invalidate();

                Bitmap image = ds.RenderToBitmap(new System.Drawing.Size((int)ds.ActualWidth, (int)ds.ActualHeight));
                // The cloned camera is put back right after rendering and before the image is
                // encoded.
                ds.ActiveViewport.Camera = cameraClone;
                ds.Invalidate();

                if (image != null)
                {
                    MemoryStream msImage = new MemoryStream();
                    // Convert Image to byte[]
                    image.Save(msImage, System.Drawing.Imaging.ImageFormat.Bmp);
                    // msImage.ToArray copies the BMP bytes into a fresh input stream for the
                    // compressor, which writes its output into sOutput.
                    System.IO.MemoryStream msInput = new System.IO.MemoryStream(msImage.ToArray());
                    System.IO.Stream sOutput = new System.IO.MemoryStream();
                    SevenZip.Helper.Compress(msInput, sOutput);
                    MasonryCMUWall.Instance._CMUWallBusinessObject.VisualImage = ((System.IO.MemoryStream)sOutput).ToArray();
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while executing Get3DModel() method", ex);
            }
        }
    }
}
