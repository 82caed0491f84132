/*
 * Runs the menu bar's save flow and then builds a design-usage record for analytics. It first
 * flushes the visual model, anchor images and any custom anchor, then checks the path. Next it has
 * _viewModel write the file and, unless a language change triggered the save, records the path in
 * the recent-files list, the menu bar and Globals.Default. The record is built later on the
 * dispatcher from the singleton business object of the preset chosen in
 * Globals.Default.SelectedDesignPreset. With an internet connection it works from a clone and goes
 * through SendDesignAnalyticsData or UpdateDesignAnalyticsData; without one it uses the live
 * object and goes to _jsonDataRepository.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.DataAccess;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Deployment.Application;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
	/// <summary>
	/// Interaction logic for TORMEREXMenuBar.xaml
	/// </summary>
	public partial class TORMEREXMenuBar : UserControl
	{
		#region Save

		/// <summary>
		/// Saves the current design to filepath, adds it to the recent-files list and queues a
		/// design-usage record for analytics. Returns false when the path check or the file write
		/// fails, or an exception is thrown before the analytics work is queued. The analytics step runs later
		/// on the dispatcher, so a true result does not mean the record was sent or stored.
		/// </summary>
		public Boolean FileSaveCore(string filepath, bool isSaveAs = false, bool isLangChange = false)
		{
			// The try block guards only the steps that run before this method returns. The
			// dispatcher action queued below runs later, so anything it throws never reaches this
			// catch block and cannot change the returned value.
			try
			{
				// The log call is started and its task discarded, so the save goes on without
				// waiting for logging to finish, and a logging failure cannot stop the save. The
				// unit and the language-change flag are logged so that a failed save can be
				// matched to the design state that caused it.
				_ = _applicationLogger.InfoAsync("Starting File SaveCore from MenuBar", new Dictionary<string, object>()
						{
							{nameof(filepath), filepath},
							{nameof(isLangChange), isLangChange},
							{"CurrentUnit", Globals.Default.ToCurrentDesignUnit}
						});

				// The visual model and anchor images are flushed before the path is checked. They
				// are therefore written into the in-memory design even when validation fails and
				// the method returns false.
				SaveVisualModel();
				SaveAnchorImages();
				// With a custom anchor active, the rectangular slab object is sent under the
				// "SaveCustomAnchorWithDesign" token so that a registered receiver can attach the
				// anchor before _viewModel serializes the file. This happens whatever the current
				// preset is.
				if (Globals.Default.IsCustomAnchorActive)
					Messenger.Default.Send(_rectangularSlabBusinessObject, "SaveCustomAnchorWithDesign");
				
				// A failed path check returns false without showing a message here, so any message
				// the user sees has to come from ValidateFilePathForSave itself.
				if (!ValidateFilePathForSave(filepath, isSaveAs))
				{
					return false;
				}

				// The view model writes the file. A false result shows the no-permission message
				// and ends the save before analytics is queued.
				if (_viewModel.FileSave(filepath, isSaveAs, _IsFileNamed, Globals.Default.SaveTriggerType))
				{
					// When the save comes from a language change, the file is still written and
					// analytics is still queued. The recent list, the menu bar path and the global
					// file path are left as they were, so the user-facing "current file" does not
					// change.
					if (isLangChange == false)
					{
						// The entry is tagged as a "Project" together with the current preset, so
						// reopening it from the recent list can restore the right design type.
						RecentFileList.InsertFile(new RecentFileContent { FilePath = filepath , DesignType = "Project", Presets = Globals.Default.SelectedDesignPreset});
						// This raises the menu bar's own path notification, so the visible file
						// name follows the new location after a Save As.
						TORMEREXMenuBarFilePath(new TORMEREXMenuBarFilePath() { FilePath = filepath });
						// Globals.Default.FilePathName is the shared current path that later saves
						// in the rest of the program read, so it changes only after a write has
						// succeeded.
						Globals.Default.FilePathName = filepath;
					}
				}
				else
				{
					// This branch covers a false result from the view model's write, which is
					// reported to the user as a permission problem; no analytics is queued for it.
					UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo,
						LocalizedText.FileSaveNoPermissionErrorMessage, UserControls.MessageBox.WPFMessageBoxButtons.OK, UserControls.MessageBox.WPFMessageBoxImage.Alert);
					return false;
				}

				// BeginInvoke returns at once, so the method can report success before any
				// analytics work begins. The queued action runs on the UI thread at Normal
				// priority, so the cloning, serialization and requests below all take place on
				// that thread after the current work is done.
				Dispatcher.BeginInvoke(new Action(() =>
				{
					// With the Environment app setting equal to "Beta", the whole action does
					// nothing. A missing setting reads as null, which is not equal to "Beta", so
					// the analytics work still runs.
					if (ConfigurationManager.AppSettings["Environment"] != "Beta")
					{
						// A new request is made for each save, so no field carries over from an
						// earlier save. Any field a case leaves unset keeps its default.
						var designAnalyticsReq = new DesignAnalyticsRequest();
						// The repository is used here only for its SerializeToXml method, which
						// turns each preset's business object into the XML payload.
						var repository = new Repository();
						// The connectivity check picks the route: online requests go to the
						// analytics service, while offline saves are written to a local table
						// through _jsonDataRepository.
						if (Utilities.IsActiveInternetConnection())
						{
							// Each case follows the same steps: clone the preset's singleton
							// object, convert the clone when needed, maybe give it a new ID,
							// serialize it, fill the request, then mark it as testing or let the
							// preset-specific Assign method fill it in. A preset that is not
							// listed leaves the request at its defaults, and that request is still
							// sent or updated below.
							switch (Globals.Default.SelectedDesignPreset)
							{
								case DesignPresets.LapSplice:
									var designBasisLapSplice = BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject;

									// The clone is what gets converted and serialized, so the
									// singleton field that the rest of the program reads is not
									// the object passed to Convert2Eng or given a new FileUniqueID
									// in this branch.
									var dividedBusinessObjectLapSplice = ObjectCopier.Clone(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject);
									// Conversion is skipped only when the culture is already
									// INCHES_POUNDS. The request still records the real culture in
									// DesignLanguage below.
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectLapSplice);
									}

									// A new FileUniqueID is made only for a Save As whose
									// SaveTriggerType equals 2. In this branch the new ID exists
									// only on the clone and in the request; the ID of the live
									// object is not changed.
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectLapSplice.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectLapSplice.FileUniqueID;
									}
									// The XML comes from the converted clone, so the bytes sent
									// carry the ID and the values after conversion, not those the
									// user is editing on screen.
									string productLapSpliceXML = repository.SerializeToXml<LapSpliceBusinessObject>(dividedBusinessObjectLapSplice);

									// The email is read from the clone and is lowered below
									// without a null check, so this case needs a non-null Email on
									// the design.
									var lapEmail = dividedBusinessObjectLapSplice.Email;

									// This assignment is made in every case, so DesignFileId holds
									// the clone's FileUniqueID whether it was just made above or
									// carried over from an earlier save.
									designAnalyticsReq.DesignFileId = dividedBusinessObjectLapSplice.FileUniqueID;
									// Encoding.Default uses the machine's default code page on
									// .NET Framework, so the same XML can give different bytes on
									// machines set to different code pages.
									byte[] fileBytesLapSplice = Encoding.Default.GetBytes(productLapSpliceXML);
									designAnalyticsReq.DesignFile = fileBytesLapSplice;
									// Both dates go through ConvertData before they are stored in
									// the request; the raw business-object values are not copied
									// in directly.
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectLapSplice.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectLapSplice.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectLapSplice.DesignName;
									// The trigger type is recorded as given, so the analytics side
									// gets the same value that decided above whether a new ID was
									// made.
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									// The match is case-insensitive because the email is lowered
									// first. A match sends the request down the testing path, and
									// the preset's Assign method is not called.
									if (lapEmail.ToLower().Contains("examplevendor"))
									{

                                        // Testing requests carry IsRead 2 and an empty analytics
                                        // ID, so the remote side receives no existing analytics
                                        // record to update.
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
									{
										// The Environment check here repeats the one at the top of
										// the action, so in practice this branch runs for every
										// email that does not match. The Assign method may set
										// FileAnalyticsID, and the result decides IsRead next.
										AssignLapSliceRequest(dividedBusinessObjectLapSplice, designAnalyticsReq, isSaveAs);
										// IsRead becomes null when an analytics ID is present and
										// 0 when it is missing. For example, an ID of "abc" gives
										// null, while an empty or null ID gives 0.
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									// When the switch ends, the request holds file bytes, dates,
									// name, trigger, language and the IsRead/FileAnalyticsID pair,
									// which the send or update call below uses.
									break;

								// Shear dowels follow the same clone, convert, serialize and
								// assign steps as the lap splice case, but with their own
								// singleton object and AssignShearDowelsRequest.
								case DesignPresets.ShearDowels:
									var designBasisShearDowels = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject;

									// Cloning here plays the same part as in the lap splice case:
									// Convert2Eng and any new ID are applied to the copy.
									var dividedBusinessObjectShearDowels = ObjectCopier.Clone(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectShearDowels);
									}

									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectShearDowels.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectShearDowels.FileUniqueID;
									}

									string productShearDowelXML = repository.SerializeToXml<ShearDowelsBusinessObject>(dividedBusinessObjectShearDowels);

									var sdEmail = dividedBusinessObjectShearDowels.Email;
									designAnalyticsReq.DesignFileId = dividedBusinessObjectShearDowels.FileUniqueID;
									byte[] fileBytesShearDowels = Encoding.Default.GetBytes(productShearDowelXML);
									designAnalyticsReq.DesignFile = fileBytesShearDowels;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectShearDowels.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectShearDowels.FileUpdatedDate);
									// Unlike the other cases, the design name comes from the live
									// singleton object rather than the clone, while the remaining
									// fields come from the clone.
									designAnalyticsReq.DesignFileName = designBasisShearDowels.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();


									// The same case-insensitive email test marks the request as
									// testing and skips AssignShearDowelsRequest.
									if (sdEmail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                    {
										AssignShearDowelsRequest(dividedBusinessObjectShearDowels, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;

								// The special structural wall case uses AssignPIRSSWRequest. Its
								// local names drop the preset suffix but follow the same steps.
								case DesignPresets.SpecialStructuralWall:

									var designBasis = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject;

									var dividedBusinessObject = ObjectCopier.Clone(BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObject);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObject.FileUniqueID;
									}

									string productXML = repository.SerializeToXml<SpecialStructuralWallBusinessObject>(dividedBusinessObject);

									var sswEmail = dividedBusinessObject.Email;

									designAnalyticsReq.DesignFileId = dividedBusinessObject.FileUniqueID;

									byte[] fileBytes = Encoding.Default.GetBytes(productXML);
									designAnalyticsReq.DesignFile = fileBytes;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObject.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObject.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObject.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();


									if (sswEmail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                    {

										AssignPIRSSWRequest(dividedBusinessObject, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;
								// The special moment frame case uses AssignPIRSMFRequest, with the
								// same clone, convert, ID and email steps as above.
								case DesignPresets.SpecialMomentFrame:

									var designBasisSpecialMomentFrame = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject;

									var dividedBusinessObjectSpecialMomentFrame = ObjectCopier.Clone(BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectSpecialMomentFrame);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectSpecialMomentFrame.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectSpecialMomentFrame.FileUniqueID;
									}

									string productSpecialMomentFrameXML = repository.SerializeToXml<SpecialMomentFrameBusinessObject>(dividedBusinessObjectSpecialMomentFrame);

									var smfMail = dividedBusinessObjectSpecialMomentFrame.Email;

									designAnalyticsReq.DesignFileId = dividedBusinessObjectSpecialMomentFrame.FileUniqueID;
									byte[] fileBytesSpecialMomentFrame = Encoding.Default.GetBytes(productSpecialMomentFrameXML);
									designAnalyticsReq.DesignFile = fileBytesSpecialMomentFrame;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectSpecialMomentFrame.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectSpecialMomentFrame.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectSpecialMomentFrame.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									if (smfMail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                    {

										AssignPIRSMFRequest(dividedBusinessObjectSpecialMomentFrame, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;
								// The starter bar case uses AssignPIRStaterBarsRequest, with the
								// same steps as the other presets.
								case DesignPresets.StarterBars:

									var designBasisStarterBar = BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject;

									var dividedBusinessObjectStarterBar = ObjectCopier.Clone(BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectStarterBar);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectStarterBar.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectStarterBar.FileUniqueID;
									}



									string productStarterBarXML = repository.SerializeToXml<StarterBarBusinessObject>(dividedBusinessObjectStarterBar);


									var sbEmail = dividedBusinessObjectStarterBar.Email;
									designAnalyticsReq.DesignFileId = dividedBusinessObjectStarterBar.FileUniqueID;
									byte[] fileBytesStarterBar = Encoding.Default.GetBytes(productStarterBarXML);
									designAnalyticsReq.DesignFile = fileBytesStarterBar;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectStarterBar.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectStarterBar.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectStarterBar.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									if (sbEmail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
									{
										AssignPIRStaterBarsRequest(dividedBusinessObjectStarterBar, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;

								// Both rectangular slab presets fall through to one body, so
								// masonry and concrete slabs share a single business object and
								// AssignCBPRequest.
								case DesignPresets.RectangularSlabMasonry:
								case DesignPresets.RectangularSlabConcrete:
									var designBasisRectangularSlab = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject;

									var dividedBusinessObjectRectangularSlab = ObjectCopier.Clone(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectRectangularSlab);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectRectangularSlab.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectRectangularSlab.FileUniqueID;
									}

									string productRectangularSlabXML = repository.SerializeToXml<RectangularSlabBusinessObject>(dividedBusinessObjectRectangularSlab);
									var cpEmail = dividedBusinessObjectRectangularSlab.Email;

									designAnalyticsReq.DesignFileId = dividedBusinessObjectRectangularSlab.FileUniqueID;
									byte[] fileBytesRectangularSlab = Encoding.Default.GetBytes(productRectangularSlabXML);
									designAnalyticsReq.DesignFile = fileBytesRectangularSlab;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectRectangularSlab.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectRectangularSlab.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectRectangularSlab.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();
									if (cpEmail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
									else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
									{
										AssignCBPRequest(dividedBusinessObjectRectangularSlab, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;

								// Anchorage into deck members reads the soffit-of-deck-member
								// singleton and uses AssignSODMRequest.
								case DesignPresets.AnchorageIntoDeckMembers:
									var designBasisSoffitOfDeckMember = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;

									var dividedBusinessObjectSoffitOfDeckMember = ObjectCopier.Clone(BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectSoffitOfDeckMember);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectSoffitOfDeckMember.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectSoffitOfDeckMember.FileUniqueID;
									}

									string productSoffitOfDeckMemberXML = repository.SerializeToXml<SoffitOfDeckMemberBusinessObject>(dividedBusinessObjectSoffitOfDeckMember);

                                    var sdmMail = dividedBusinessObjectSoffitOfDeckMember.Email;

                                    designAnalyticsReq.DesignFileId = dividedBusinessObjectSoffitOfDeckMember.FileUniqueID;
									byte[] fileBytesSoffitOfDeckMember = Encoding.Default.GetBytes(productSoffitOfDeckMemberXML);
									designAnalyticsReq.DesignFile = fileBytesSoffitOfDeckMember;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectSoffitOfDeckMember.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectSoffitOfDeckMember.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectSoffitOfDeckMember.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									if (sdmMail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                    {
                                        AssignSODMRequest(dividedBusinessObjectSoffitOfDeckMember, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;

								// Base-mounted equipment reads its own singleton object and uses
								// AssignBMERequest.
								case DesignPresets.BaseMountedEquipment:
									var designBasisBaseMounted = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject;

									var dividedBusinessObjectBaseMounted = ObjectCopier.Clone(BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectBaseMounted);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectBaseMounted.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectBaseMounted.FileUniqueID;
									}

									string productBaseMountedXML = repository.SerializeToXml<BaseMountedBusinessObject>(dividedBusinessObjectBaseMounted);

                                    var bpmMail = dividedBusinessObjectBaseMounted.Email;

                                    designAnalyticsReq.DesignFileId = dividedBusinessObjectBaseMounted.FileUniqueID;
									byte[] fileBytesBaseMounted = Encoding.Default.GetBytes(productBaseMountedXML);
									designAnalyticsReq.DesignFile = fileBytesBaseMounted;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectBaseMounted.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectBaseMounted.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectBaseMounted.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();
									if (bpmMail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                    {
										AssignBMERequest(dividedBusinessObjectBaseMounted, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;

								// The masonry CMU wall case reads the CMU wall singleton and uses
								// AssignMasonryRequest.
								case DesignPresets.MasonryCMUWall:
									var designMasonryMCUWall = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject;

									var dividedBusinessObjectMasonryMCUWall = ObjectCopier.Clone(BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject);
									if (Globals.Default.CurrentCulture != Cultures.INCHES_POUNDS)
									{
										Convert2Eng(dividedBusinessObjectMasonryMCUWall);
									}


									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										dividedBusinessObjectMasonryMCUWall.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = dividedBusinessObjectMasonryMCUWall.FileUniqueID;
									}


                                    string productMasonryMCUWallXML = repository.SerializeToXml<CMUWallBusinessObject>(dividedBusinessObjectMasonryMCUWall);

                                    var cmuMail = dividedBusinessObjectMasonryMCUWall.Email;

                                    designAnalyticsReq.DesignFileId = dividedBusinessObjectMasonryMCUWall.FileUniqueID;
									byte[] fileBytesMasonryMCUWall = Encoding.Default.GetBytes(productMasonryMCUWallXML);
									designAnalyticsReq.DesignFile = fileBytesMasonryMCUWall;
									designAnalyticsReq.CreatedOn = ConvertData(dividedBusinessObjectMasonryMCUWall.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(dividedBusinessObjectMasonryMCUWall.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = dividedBusinessObjectMasonryMCUWall.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();
									if (cmuMail.ToLower().Contains("examplevendor"))
                                    {
                                        designAnalyticsReq.IsTesting = true;
                                        designAnalyticsReq.IsRead = 2;
                                        designAnalyticsReq.FileAnalyticsID = "";
                                    }
                                    else if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                                    {
										AssignMasonryRequest(dividedBusinessObjectMasonryMCUWall, designAnalyticsReq, isSaveAs);
										if (!string.IsNullOrEmpty(designAnalyticsReq.FileAnalyticsID))
											designAnalyticsReq.IsRead = null;
										else
											designAnalyticsReq.IsRead = 0;
									}
									break;
							}
							// Save As posts a new analytics record; a plain save updates an
							// existing one. The isSaveAs flag is the only thing that picks between
							// them.
							if (ConfigurationManager.AppSettings["Environment"] != "Beta")
							{
								// The request goes out as filled by the switch. A preset with no
								// case still reaches this call with default fields.
								if (isSaveAs)
									SendDesignAnalyticsData(designAnalyticsReq);
								else
									UpdateDesignAnalyticsData(designAnalyticsReq);
							}

						}
						else
						{
							// In the offline switch, each case works directly on the live
							// singleton object: it does not clone, does not call Convert2Eng and
							// does not call the Assign methods.
							switch (Globals.Default.SelectedDesignPreset)
							{
								case DesignPresets.LapSplice:
									// In this branch the live object is both serialized and, on
									// Save As with trigger 2, given a new FileUniqueID, so that ID
									// stays on the design for later saves.
									var designBasisLapSplice = BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject;
									var lapspliceObjEMail = designBasisLapSplice.Email;
									// Because no clone is made here, the new GUID is written to
									// the shared business object that the rest of the program
									// reads.
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisLapSplice.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisLapSplice.FileUniqueID;
									}
									// A matching email marks the record as testing, just as in the
									// online branch.
									if (lapspliceObjEMail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										// Without a connection, both IsRead and FileAnalyticsID
										// are null for non-testing records, since no Assign method
										// has been run to supply an ID.
										designAnalyticsReq.IsRead = null;
										designAnalyticsReq.FileAnalyticsID = null;
									}


									// The XML comes from the unconverted live object, so an
									// offline record keeps the current culture's units, while an
									// online record holds values that went through Convert2Eng.
									string productLapSpliceXML = repository.SerializeToXml<LapSpliceBusinessObject>(designBasisLapSplice);
									designAnalyticsReq.DesignFileId = designBasisLapSplice.FileUniqueID;

									byte[] fileBytesLapSplice = Encoding.Default.GetBytes(productLapSpliceXML);
									designAnalyticsReq.DesignFile = fileBytesLapSplice;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisLapSplice.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisLapSplice.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisLapSplice.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;

								// Shear dowels offline follow the same steps as the lap splice
								// case: live object, optional new ID, testing flag, then
								// serialization.
								case DesignPresets.ShearDowels:
									var designBasisShearDowels = BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject;
									var shalearobjEmail = designBasisShearDowels.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisShearDowels.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisShearDowels.FileUniqueID;
									}
									if (shalearobjEmail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productShearDowelXML = repository.SerializeToXml<ShearDowelsBusinessObject>(designBasisShearDowels);
									designAnalyticsReq.DesignFileId = designBasisShearDowels.FileUniqueID;
									byte[] fileBytesShearDowels = Encoding.Default.GetBytes(productShearDowelXML);
									designAnalyticsReq.DesignFile = fileBytesShearDowels;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisShearDowels.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisShearDowels.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisShearDowels.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;

								// The special structural wall offline case uses the same steps on
								// its live singleton object.
								case DesignPresets.SpecialStructuralWall:
									var designBasisSpecialStructuralWall = BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject;
									var splswalobjEmail = designBasisSpecialStructuralWall.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisSpecialStructuralWall.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisSpecialStructuralWall.FileUniqueID;
									}
									if (splswalobjEmail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productSpecialStructuralWallXML = repository.SerializeToXml<SpecialStructuralWallBusinessObject>(designBasisSpecialStructuralWall);
									designAnalyticsReq.DesignFileId = designBasisSpecialStructuralWall.FileUniqueID;
									byte[] fileBytesSpecialStructuralWall = Encoding.Default.GetBytes(productSpecialStructuralWallXML);
									designAnalyticsReq.DesignFile = fileBytesSpecialStructuralWall;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisSpecialStructuralWall.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisSpecialStructuralWall.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisSpecialStructuralWall.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;

								// The special moment frame offline case uses the same steps on its
								// live singleton object.
								case DesignPresets.SpecialMomentFrame:
									var designBasisSpecialMomentFrame = BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject;
									var specMomntObjEMail = designBasisSpecialMomentFrame.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisSpecialMomentFrame.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisSpecialMomentFrame.FileUniqueID;
									}
									if (specMomntObjEMail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productSpecialMomentFrameXML = repository.SerializeToXml<SpecialMomentFrameBusinessObject>(designBasisSpecialMomentFrame);
									designAnalyticsReq.DesignFileId = designBasisSpecialMomentFrame.FileUniqueID;
									byte[] fileBytesSpecialMomentFrame = Encoding.Default.GetBytes(productSpecialMomentFrameXML);
									designAnalyticsReq.DesignFile = fileBytesSpecialMomentFrame;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisSpecialMomentFrame.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisSpecialMomentFrame.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisSpecialMomentFrame.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;
								// The starter bar offline case uses the same steps on its live
								// singleton object.
								case DesignPresets.StarterBars:
									var designBasisStarterBar = BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject;
									var stbarobjEmail = designBasisStarterBar.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisStarterBar.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisStarterBar.FileUniqueID;
									}
									if (stbarobjEmail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productStarterBarXML = repository.SerializeToXml<StarterBarBusinessObject>(designBasisStarterBar);
									designAnalyticsReq.DesignFileId = designBasisStarterBar.FileUniqueID;
									byte[] fileBytesStarterBar = Encoding.Default.GetBytes(productStarterBarXML);
									designAnalyticsReq.DesignFile = fileBytesStarterBar;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisStarterBar.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisStarterBar.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisStarterBar.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;

								// Both rectangular slab presets again share one body and the same
								// live slab object.
								case DesignPresets.RectangularSlabMasonry:
								case DesignPresets.RectangularSlabConcrete:
									var designBasisRectangularSlab = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject;
									var rsobjEmail = designBasisRectangularSlab.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisRectangularSlab.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisRectangularSlab.FileUniqueID;
									}
									if (rsobjEmail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productRectangularSlabXML = repository.SerializeToXml<RectangularSlabBusinessObject>(designBasisRectangularSlab);
									designAnalyticsReq.DesignFileId = designBasisRectangularSlab.FileUniqueID;
									byte[] fileBytesRectangularSlab = Encoding.Default.GetBytes(productRectangularSlabXML);
									designAnalyticsReq.DesignFile = fileBytesRectangularSlab;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisRectangularSlab.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisRectangularSlab.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisRectangularSlab.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;

								// The soffit-of-deck-member offline case uses the same steps on
								// its live singleton object.
								case DesignPresets.AnchorageIntoDeckMembers:
									var designBasisSoffitOfDeckMember = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject;
									var soobjEmail = designBasisSoffitOfDeckMember.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisSoffitOfDeckMember.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisSoffitOfDeckMember.FileUniqueID;
									}
									if (soobjEmail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productSoffitOfDeckMemberXML = repository.SerializeToXml<SoffitOfDeckMemberBusinessObject>(designBasisSoffitOfDeckMember);
									designAnalyticsReq.DesignFileId = designBasisSoffitOfDeckMember.FileUniqueID;
									byte[] fileBytesSoffitOfDeckMember = Encoding.Default.GetBytes(productSoffitOfDeckMemberXML);
									designAnalyticsReq.DesignFile = fileBytesSoffitOfDeckMember;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisSoffitOfDeckMember.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisSoffitOfDeckMember.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisSoffitOfDeckMember.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();
									break;

								// The base-mounted equipment offline case uses the same steps on
								// its live singleton object.
								case DesignPresets.BaseMountedEquipment:
									var designBasisBaseMounted = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject;
									var baseMntObj = designBasisBaseMounted.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designBasisBaseMounted.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designBasisBaseMounted.FileUniqueID;
									}
									if (baseMntObj.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productBaseMountedXML = repository.SerializeToXml<BaseMountedBusinessObject>(designBasisBaseMounted);
									designAnalyticsReq.DesignFileId = designBasisBaseMounted.FileUniqueID;
									byte[] fileBytesBaseMounted = Encoding.Default.GetBytes(productBaseMountedXML);
									designAnalyticsReq.DesignFile = fileBytesBaseMounted;
									designAnalyticsReq.CreatedOn = ConvertData(designBasisBaseMounted.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designBasisBaseMounted.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designBasisBaseMounted.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();

									break;

								// The masonry CMU wall offline case uses the same steps on its
								// live singleton object.
								case DesignPresets.MasonryCMUWall:
									var designMasonryCMUWall = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject;
									var cmuMail = designMasonryCMUWall.Email;
									if (isSaveAs && Globals.Default.SaveTriggerType == 2)
									{
										designMasonryCMUWall.FileUniqueID = Guid.NewGuid().ToString();
										designAnalyticsReq.DesignFileId = designMasonryCMUWall.FileUniqueID;
									}
									if (cmuMail.ToLower().Contains("examplevendor"))
									{
										designAnalyticsReq.IsTesting = true;
										designAnalyticsReq.IsRead = 2;
										designAnalyticsReq.FileAnalyticsID = "";
									}
									else
									{
										designAnalyticsReq.IsRead = null; designAnalyticsReq.FileAnalyticsID = null;
									}
									string productMasonryCMUWallXML = repository.SerializeToXml<CMUWallBusinessObject>(designMasonryCMUWall);
									designAnalyticsReq.DesignFileId = designMasonryCMUWall.FileUniqueID;
									byte[] fileBytesMasonryCMUWall = Encoding.Default.GetBytes(productMasonryCMUWallXML);
									designAnalyticsReq.DesignFile = fileBytesMasonryCMUWall;
									designAnalyticsReq.CreatedOn = ConvertData(designMasonryCMUWall.FileCreatedDate);
									designAnalyticsReq.UpdatedOn = ConvertData(designMasonryCMUWall.FileUpdatedDate);
									designAnalyticsReq.DesignFileName = designMasonryCMUWall.DesignName;
									designAnalyticsReq.TriggerPoint = Globals.Default.SaveTriggerType;
									designAnalyticsReq.ApplicationName = "TORMEREX";
									designAnalyticsReq.DesignLanguage = Globals.Default.CurrentCulture.ToString();


									break;
							}
							// The offline record is written for every preset, including one the
							// switch does not cover, in which case its fields keep their defaults.
							if (ConfigurationManager.AppSettings["Environment"] != "Beta")
							{
								// The profile ID is read with null-conditional access, so a
								// missing profile passes null as the user ID instead of throwing.
								// Every request field is passed one by one, in the order the
								// repository's insert method expects.
								_jsonDataRepository.InsertIntoDesignAnalyticsTable(Globals.Default?.ProfileInformation?.Id, designAnalyticsReq.DesignFileId,
									designAnalyticsReq.DesignFileName, designAnalyticsReq.CreatedOn, designAnalyticsReq.UpdatedOn, designAnalyticsReq.DesignFile, designAnalyticsReq.FileAnalyticsID,
									designAnalyticsReq.IsRead, designAnalyticsReq.ApplicationName, designAnalyticsReq.IsTesting, designAnalyticsReq.TriggerPoint, designAnalyticsReq.DesignLanguage);
							}

						}
					}

				}), DispatcherPriority.Normal);
				// True is returned as soon as the analytics action has been queued, so it reports
				// only the file write and the steps before it.
				return true;
			}
			catch (Exception exp)
			{
				// Failures from SaveVisualModel, SaveAnchorImages, path validation, the file write
				// or the recent-list update arrive here and are logged with the same context as
				// the start entry.
				_ = _applicationLogger.ErrorAsync("Error while file save process", exp, new Dictionary<string, object>()
				{
					{nameof(filepath), filepath},
					{nameof(isLangChange), isLangChange},
					{"CurrentUnit", Globals.Default.ToCurrentDesignUnit}
				});

				// A general saving error is shown here, unlike the permission message above, which
				// covers only a false result from the view model's write.
				UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo,
				LocalizedText.SavingError, UserControls.MessageBox.WPFMessageBoxButtons.OK, UserControls.MessageBox.WPFMessageBoxImage.Alert);
				// Returning false lets the caller treat an exception the same way as a failed
				// write, although the earlier flushing steps may already have run.
				return false;
			}
		}

		#endregion
	}
}
