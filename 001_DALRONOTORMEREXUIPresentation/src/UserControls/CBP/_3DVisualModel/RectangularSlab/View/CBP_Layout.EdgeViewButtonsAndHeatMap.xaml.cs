/*
 * Handles clicks on the CBP viewport toolbar: the right and top edge views, a toggle that
 * collapses or expands the toolbar, the auto-hide popup, and the stress heat map. The edge-view
 * handlers flip an IsActive flag, push an edge value through
 * TriggerValueChangeFromGeometryToControls, and then refresh the toolbar. The heat map handler
 * focuses any open "FEAModel" tab. When ValidateFEA passes and a new model is needed, it runs
 * HeatMapGeneration on a BackgroundWorker behind a modal loading window, and
 * OnHeatMapGenerationCompleted shows the result. HeatMapGeneration and the completion handler
 * share FEAResolverResult and isInputJsonLimitOverflow, and Globals.Default.FEAResult caches the
 * last solver output between clicks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using BusinessObjects.Messages.ErrorMessage;
using DevExpress.Xpf.Docking;
using devDept;
using devDept.Eyeshot;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using Application = System.Windows.Application;
using Enum = System.Enum;
using DALRONO.TORMEREX.UIPresentation.Utility;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout
    {
        /// <summary>
        /// Flips IsActiveRight and sends the Const_EdgeCXPlus edge to the controls. Going from
        /// active to inactive sends PositiveInfinity with false, and otherwise it sends 0.0 with
        /// true.
        /// </summary>
        public void RightEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof (RightEdgeViewClickEventHandler), null, null);
                // Tooltips are switched off and pan mode is cleared, so the click does not leave
                // the viewport panning.
                ViewportLayout_CBP.EnableToolTip(false);
                IsActivePan = false;
                if (IsActiveRight == true)
                {
                    IsActiveRight = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXPlus, Double.PositiveInfinity, false);

                }
                else
                {
                    IsActiveRight = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCXPlus, 0.0, true);
                }
                
                // The button highlight takes the viewport's top background colour, and
                // CompileUserInterfaceElements then rebuilds the toolbar so the new state shows.
                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function RightEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RightEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Flips IsActiveBack for the Const_EdgeCYPlus edge. The mapping is the reverse of the
        /// right-edge handler: going from active to inactive sends 0.0 with true, and becoming
        /// active sends PositiveInfinity with false.
        /// </summary>
        public void TopEdgeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof (TopEdgeViewClickEventHandler), null, null);
                ViewportLayout_CBP.EnableToolTip(false);
                IsActivePan = false;
                if (IsActiveBack == true)
                {
                    IsActiveBack = false;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYPlus,0.0, true);
                }
                else
                {
                    IsActiveBack = true;
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYPlus, Double.PositiveInfinity, false);
                }
                  
                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function TopEdgeViewClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function TopEdgeViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Button 11 is the toggle itself and is never hidden here; buttons 0–10 are reached by
        /// their position in the toolbar collection. Reordering the toolbar would therefore change
        /// which buttons these lines show or hide.
        /// </summary>
        public void ToggleClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof (ToggleClickEventHandler), null, null);
                ViewportLayout_CBP.EnableToolTip(false);
                IsActivePan = false;
                // Collapsing (active to inactive) gives button 11 the reverse icons and hides
                // buttons 0–10, so only the toggle stays visible.
                if (IsActiveToggle == true)
                {
                    IsActiveToggle = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].Image = BitmapImageCache.OptimizeImageForUI("toggle_reverse.png");
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].HoverImage = BitmapImageCache.OptimizeImageForUI("toggle_reverse.png");
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].DownImage = BitmapImageCache.OptimizeImageForUI("active_togglereverse.png");

                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[0].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[1].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[2].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[3].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[5].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[6].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[7].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[8].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Visible = false;
                }
                else
                {
                    // Expanding gives button 11 its normal icons and shows buttons 0, 2, 3, 4 and
                    // 9. Buttons 1 and 5–8 stay hidden, and button 10 depends on the FEA setting
                    // below.
                    IsActiveToggle = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].Image = toggleIcon;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].HoverImage = toggleIcon;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[11].DownImage = BitmapImageCache.OptimizeImageForUI("active_toggle.png");

                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[0].Visible = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[1].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[2].Visible = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[3].Visible = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[4].Visible = true;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[5].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[6].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[7].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[8].Visible = false;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Visible = true;
                    // Only the exact string "false" hides button 10. A missing key, which returns
                    // null, or any other value shows it.
                    if (System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "false")
                    {
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Visible = false;
                    }
                    else
                    {
                        ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Visible = true;
                    }
                }
                ViewportLayout_CBP.ButtonStyle.HighlightColor = ViewportLayout_CBP.ActiveViewport.Background.TopColor;
                ViewportLayout_CBP.CompileUserInterfaceElements();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function ToggleClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function ToggleClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one neither clears pan mode nor recompiles the toolbar.
        /// It only swaps button 9's image and opens or closes HidePopup.
        /// </summary>
        public void AutoHideClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof (AutoHideClickEventHandler), null, null);
                ViewportLayout_CBP.EnableToolTip(false);

                // When IsActiveHide was true, the popup opens and the flag clears; otherwise the
                // popup closes. The hover image is activeShowIcon in both branches.
                if (IsActiveHide == true)
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Image = activeShowIcon;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].HoverImage = activeShowIcon;
                    IsActiveHide = false;
                    HidePopup.IsOpen = true;

                }
                else
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].Image = showIcon;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[9].HoverImage = activeShowIcon;
                    IsActiveHide = true;
                    HidePopup.IsOpen = false;

                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AutoHideClickEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function AutoHideClickEventHandler(): ", ex);
            }
        }
        /// <summary>
        /// Button 10 here is the same button whose visibility the toggle handler ties to the
        /// FEAEnabled setting.
        /// </summary>
        public void StressAnalyzerEventHandler(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof (StressAnalyzerEventHandler), null, null);
                // Every click replaces FEASelectionCount with a new FEAAnalytics whose
                // PlateStressDistributionCount is 1, before any validation runs.
                RectangularSlab.Instance._rectangularSlabBusinessObject.FEASelectionCount = new FEAAnalytics()
                {
                    PlateStressDistributionCount = 1
                };
                ViewportLayout_CBP.EnableToolTip(false);
                // Swaps the heat map button icon and flips IsActiveHeatMap. This happens even if
                // no heat map is generated below.
                if (IsActiveHeatMap == true)
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Image = heatmapActiveIcon;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].HoverImage = heatmapActiveIcon;
                    IsActiveHeatMap = false;

                }
                else
                {
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].Image = heatmapInActiveIcon;
                    ViewportLayout_CBP.ActiveViewport.ToolBar.Buttons[10].HoverImage = heatmapActiveIcon;
                    IsActiveHeatMap = true;

                }
                // Clears CloseFEAModel before any FEA tab is looked up or generated.
                Globals.Default.CloseFEAModel = false;
                // Looks for layout items named "FEAModel" in the DocumentConatainer of the first
                // application window, which is cast to MainWindow. An empty list means no FEA tab
                // is open.
                var FEAModelLayout = ((Application.Current.Windows[0] as MainWindow).DocumentConatainer as LayoutGroup).Items.Where(x => x.Name == "FEAModel")?.ToList();

                if (FEAModelLayout != null && FEAModelLayout.Count() > 0)
                {
                    // Any open FEA tab is brought forward, whether or not a new heat map is
                    // generated afterwards.
                    foreach (var item in FEAModelLayout)
                    {
                        item.IsActive = true;
                    }
                }
                if (ValidateFEA())
                {
                    // A new heat map is generated only when no FEA tab is open or an optimization
                    // was triggered. Otherwise the tab activated above is reused as it is.
                    if (FEAModelLayout == null || FEAModelLayout.Count() <= 0 || Globals.Default.IsOptimizedTriggered)
                    {
                        string applicationFolder = DALRONO.TORMEREX.Shared.Utilities.GetApplicationFolder();
                        BackgroundWorker progressWorker = new BackgroundWorker();
                        // Both events are hooked before RunWorkerAsync, so the completion handler
                        // cannot be missed.
                        progressWorker.DoWork += HeatMapGeneration;
                        progressWorker.RunWorkerCompleted += OnHeatMapGenerationCompleted;
                        // The worker starts before the loading window exists. This still works
                        // because RunWorkerCompleted is raised on the UI thread, so
                        // OnHeatMapGenerationCompleted can only run after this handler reaches
                        // ShowDialog and the dispatcher pumps messages. By that point
                        // LoadingProgressBar has been assigned.
                        progressWorker.RunWorkerAsync();
                        LoadingProgressBar = new Window
                        {
                            Content = new UserControls.LoadingProgressBar.LoadingProgressBar("HeatMapLoad"),
                            WindowStartupLocation = WindowStartupLocation.CenterScreen,
                            WindowStyle = WindowStyle.None,
                            SizeToContent = SizeToContent.WidthAndHeight,
                            ResizeMode = ResizeMode.NoResize,
                            Owner = Application.Current.MainWindow,
                            Icon = new BitmapImage(new Uri(applicationFolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                            Title = "HeatMap Loading"
                        };
                        // ShowDialog blocks this handler until OnHeatMapGenerationCompleted closes
                        // the window.
                        LoadingProgressBar.ShowDialog();
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function StressAnalyzerEventHandler(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function StressAnalyzerEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread once HeatMapGeneration returns. It closes the loading window and
        /// calls CloseTabs first. If the input JSON was too long, nothing more happens, because
        /// HeatMapGeneration already sent the limit message.
        /// </summary>
        private void OnHeatMapGenerationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                LoadingProgressBar.Close();
                CloseTabs();
                if (!isInputJsonLimitOverflow)
                {
                    // Success means Error is false and ErrorInfo matches neither plate-thickness
                    // constant. In that case it sends ModelGenerated and sends both thickness
                    // message keys with no text. The result is then handed to the FEA layout view
                    // model to build the heat map panel.
                    if (FEAResolverResult.Error == false && (FEAResolverResult.ErrorInfo != Constants.Const_BasePlatethickness && FEAResolverResult.ErrorInfo != Constants.Const_AnchorPlatethickness))
                    {
                        Messenger.Default.Send(FEAStatus.ModelGenerated, "FEAStatus");
                        DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA"));
                        DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA"));

                        DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<FEALayoutViewModel>().LoadHeatMapPanel(FEAResolverResult, true);
                    }
                    else
                    {
                        // Clearing the cached result makes the next click rerun the solver instead
                        // of reusing a failed output.
                        Globals.Default.FEAResult = null;
                        if (FEAResolverResult.ErrorInfo == Constants.Const_BasePlatethickness)
                        {
                            // Only a matching thickness code produces a message. With Error set
                            // and any other ErrorInfo, the cache is cleared and nothing is
                            // reported here.
                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", DataAccess.Helper.LocalizedTexts.LocalizedText.BasePlatethicknessErrorMessageFEA));
                        }
                        if (FEAResolverResult.ErrorInfo == Constants.Const_AnchorPlatethickness)
                        {
                            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", DataAccess.Helper.LocalizedTexts.LocalizedText.AnchorPlatethicknessErrorMessageFEA));
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function OnHeatMapGenerationCompleted(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function OnHeatMapGenerationCompleted(): ", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and leaves its outcome in FEAResolverResult and
        /// isInputJsonLimitOverflow for the completion handler to read.
        /// </summary>
        private void HeatMapGeneration(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Starts from a fresh model, so a previous run's output is not reused by accident.
                // The cached Globals result, if present, replaces it and skips the solver
                // entirely.
                FEAResolverResult = new FEAOutputModel();
                var FEAViewModel = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<FEALayoutViewModel>();
                if (Globals.Default.FEAResult != null)
                {
                    FEAResolverResult = Globals.Default.FEAResult;
                }
                else
                {
                    Globals.Default.FEAResult = null;
                    // The solver input is built from the slab's design and force data and
                    // serialized to JSON with Json.NET.
                    string FEAInput = Newtonsoft.Json.JsonConvert.SerializeObject(FEAViewModel.FEAInputResolver(RectangularSlab.Instance._rectangularSlabBusinessObject.design, RectangularSlab.Instance._rectangularSlabBusinessObject.force));
                    // The check is strict. A JSON string exactly at ProcessArgumentInputLimit
                    // passes, while one character more sets the overflow flag, sends the limit
                    // message and stops before calling the solver.
                    if (FEAInput.Length > Constants.ProcessArgumentInputLimit)
                    {
                        isInputJsonLimitOverflow = true;
                        DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProcessArgumentInputLimit", DataAccess.Helper.LocalizedTexts.LocalizedText.ProcessArgumentInputLimit));
                        return;
                    }
                    // The flag is a field that persists across clicks, so it must be reset here.
                    // Otherwise an earlier overflow would keep the completion handler from showing
                    // a later, valid result.
                    isInputJsonLimitOverflow = false;
                    // An empty or null solver result is handled as a timeout: it sends
                    // ModelGenerated together with the localized timeout message. A non-empty
                    // result is deserialized, cached in Globals, and the timeout key is sent
                    // without text.
                    string fEAResult = FEASolver.ComputeFEA(FEAInput);
                    if (!string.IsNullOrEmpty(fEAResult))
                    {
                        FEAResolverResult = Newtonsoft.Json.JsonConvert.DeserializeObject<FEAOutputModel>(fEAResult);
                        Globals.Default.FEAResult = FEAResolverResult;

                        DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("FEATimeoutErrorMessage"));
                    }
                    else
                    {
                        Messenger.Default.Send(FEAStatus.ModelGenerated, "FEAStatus");
                        DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("FEATimeoutErrorMessage", DataAccess.Helper.LocalizedTexts.LocalizedText.FEATimeoutErrorMessage));
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function HeatMapGeneration(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function HeatMapGeneration(): ", ex);
                // Setting Error routes the completion handler into its failure branch, which
                // clears the cache. An EyeshotException does not set this flag.
                FEAResolverResult.Error = true;
            }
        }

        /// <summary>
        /// For square bar, flat bar and knife plate profiles, sets the von Mises stress of the
        /// first load case to zero at vertices that lie strictly inside the outline. The method
        /// works on the model passed in, which shadows the field of the same name.
        /// </summary>
        private void FilteredStressPointsForSolidSqureProfile(FEAOutputModel FEAResolverResult)
        {
            try
            {
                var profileType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType.EngName;
                // The profile is matched on its exact English name, so any other spelling leaves
                // every stress value unchanged.
                if (profileType == "Square Bar Steel" || profileType == "Flat Bar Steel" || profileType == "Knife Plate")
                {
                    // The first four outline points are converted with ConvertFEAInputLengths, so
                    // they are compared in the same units as the solver's vertex coordinates.
                    var FEAOuterLineMinPointX = new PointXY(RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[0].X.ConvertFEAInputLengths(), RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[0].Y.ConvertFEAInputLengths());
                    var FEAOuterLineMinPointY = new PointXY(RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[1].X.ConvertFEAInputLengths(), RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[1].Y.ConvertFEAInputLengths());
                    var FEAOuterLineMaxPointX = new PointXY(RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[2].X.ConvertFEAInputLengths(), RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[2].Y.ConvertFEAInputLengths());
                    var FEAOuterLineMaxPointY = new PointXY(RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[3].X.ConvertFEAInputLengths(), RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints[3].Y.ConvertFEAInputLengths());

                    for (int i = 0; i < FEAResolverResult.VertexList.Count; i++)
                    {
                        var vertX = FEAResolverResult.VertexList[i].X;
                        var vertY = FEAResolverResult.VertexList[i].Y;
                        // A vertex qualifies when its absolute x and y are below the absolute x
                        // and y of all four outline points. With corners at (±50, ±30), the vertex
                        // (20, 10) is zeroed, while (60, 10) and (50, 10) are kept because the
                        // comparison is strict.
                        if (Math.Abs(vertX) < Math.Abs(FEAOuterLineMinPointX.X) &&
                          Math.Abs(vertY) < Math.Abs(FEAOuterLineMinPointX.Y) &&
                          Math.Abs(vertX) < Math.Abs(FEAOuterLineMinPointY.X) &&
                          Math.Abs(vertY) < Math.Abs(FEAOuterLineMinPointY.Y) &&
                          Math.Abs(vertX) < Math.Abs(FEAOuterLineMaxPointX.X) &&
                          Math.Abs(vertY) < Math.Abs(FEAOuterLineMaxPointX.Y) &&
                          Math.Abs(vertX) < Math.Abs(FEAOuterLineMaxPointY.X) &&
                          Math.Abs(vertY) < Math.Abs(FEAOuterLineMaxPointY.Y))
                        {
                            // If no stress entry matches the vertex ID, FirstOrDefault returns
                            // null and the assignment throws. The catch below logs it, and later
                            // vertices keep their values.
                            FEAResolverResult.LoadCaseResultList[0].StressList.FirstOrDefault(v => v.Vertex_ID == FEAResolverResult.VertexList[i].ID).VonMisesStress = 0;
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function FilteredStressPointsForSolidSqureProfile(): ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function FilteredStressPointsForSolidSqureProfile(): ", ex);
            }
        }
    }
}
