/*
 * Holds the project, designer and contact details that a project report prints, plus the
 * visibility of four report panels, as bindable view-model properties. Most text properties keep a
 * value the user typed. While that value is null, empty or whitespace, the getter instead reads
 * the matching field from the business-object singleton of the design preset selected in
 * Globals.Default. ProjectName and ProjectNotes write that fetched value into their own field,
 * while the other properties fetch it again on every read. Country, state and area code fall back
 * to the user profile instead of the preset. Every setter raises PropertyChanged on each call, and
 * the header checkbox pushes its state onto each row of ProjectSummaryDetails.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared;
using System;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
  public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Visibility of the project and designer panel. The setter stores the value only when it
    /// differs, but it raises PropertyChanged on every assignment, so bound controls re-read the
    /// value even when it is set to what it already was.
    /// </summary>
    public Visibility ProjectDesignPanelVisibility
    {
      get => this._projectDesignPanelVisibility;
      set
      {
        if (value != this._projectDesignPanelVisibility)
          this._projectDesignPanelVisibility = value;
        this.RaisePropertyChanged(nameof (ProjectDesignPanelVisibility));
      }
    }

    /// <summary>
    /// Visibility of the processing panel. It uses the same always-notify setter. These setters do
    /// not hide the other panels when one is shown, so any rule about which panel is visible must
    /// be kept by the code that assigns them.
    /// </summary>
    public Visibility ProcessingPanelVisibility
    {
      get => this._processingPanelVisibility;
      set
      {
        if (value != this._processingPanelVisibility)
          this._processingPanelVisibility = value;
        this.RaisePropertyChanged(nameof (ProcessingPanelVisibility));
      }
    }

    /// <summary>
    /// Visibility of the project summary panel, which the header checkbox below works against
    /// through ProjectSummaryDetails.
    /// </summary>
    public Visibility ProjectSummaryPanelVisibility
    {
      get => this._projectSummaryPanelVisibility;
      set
      {
        if (value != this._projectSummaryPanelVisibility)
          this._projectSummaryPanelVisibility = value;
        this.RaisePropertyChanged(nameof (ProjectSummaryPanelVisibility));
      }
    }

    /// <summary>
    /// Visibility of the cover page panel, whose cover company text comes from ProjectCompanyCover.
    /// </summary>
    public Visibility CoverPagePanelVisibility
    {
      get => this._coverPagePanelVisibility;
      set
      {
        if (value != this._coverPagePanelVisibility)
          this._coverPagePanelVisibility = value;
        this.RaisePropertyChanged(nameof (CoverPagePanelVisibility));
      }
    }

    /// <summary>
    /// Replacing the whole collection raises the change so that bindings move to the new instance.
    /// Items added to or removed from the current collection are reported by ObservableCollection
    /// itself and never pass through this setter.
    /// </summary>
    public ObservableCollection<AnchorDesign> AnchorDesigns
    {
      get => this._anchorDesigns;
      set
      {
        this._anchorDesigns = value;
        this.RaisePropertyChanged(nameof (AnchorDesigns));
      }
    }

    /// <summary>
    /// Same replace-and-notify rule as AnchorDesigns. A null assignment is stored and announced as
    /// it is.
    /// </summary>
    public ObservableCollection<ProductSpecification> ProductSpecifications
    {
      get => this._productSpecifications;
      set
      {
        this._productSpecifications = value;
        this.RaisePropertyChanged(nameof (ProductSpecifications));
      }
    }

    /// <summary>
    /// While the stored address is blank, the getter returns the Address of the selected preset's
    /// business object. It reads that value again on each get and never stores it here, so later
    /// edits in that object show up at once. For example, with a blank field and the StarterBar
    /// preset, the getter returns StarterBar.Instance's Address.
    /// </summary>
    public string Address
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._addrress))
        {
          // A preset that is not listed skips the switch and returns the stored value, which is
          // still null, empty or whitespace.
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Address;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.Address;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.Address;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Address;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.Address;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Address;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Address;
            // The undercut drilling slab preset reads the same RectangularSlab object as the CBP
            // rectangular slab preset, so both return one shared address.
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Address;
            case DesignPresets.BaseMounted_Equipment:
              return BaseMounted.Instance._baseMountedBusinessObject.Address;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.Address;
          }
        }
        return this._addrress;
      }
      // Assigning null or whitespace brings back the preset fallback on the next read, because the
      // getter tests the stored value and not a flag.
      set
      {
        if (value != this._addrress)
          this._addrress = value;
        this.RaisePropertyChanged(nameof (Address));
      }
    }

    public string RefNumber
    {
      // Never returns null. A stored null, "" or "   " all come back as string.Empty, and there is
      // no preset fallback for this field.
      get => !string.IsNullOrWhiteSpace(this._refNumber) ? this._refNumber : string.Empty;
      set
      {
        if (value != this._refNumber)
          this._refNumber = value;
        this.RaisePropertyChanged(nameof (RefNumber));
      }
    }

    /// <summary>
    /// Read-only value worked out on each get from Globals.Default.ApplicationVersion, with no
    /// backing field and no change notification.
    /// </summary>
    public string ProductVersion
    {
      get
      {
        // Used unchanged when the application version is null, empty or whitespace.
        string productVersion = "1.0.0.0";
        if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
        {
          string[] strArray = Globals.Default.ApplicationVersion.Split('.');
          productVersion = strArray[0] + "." + strArray[1] + "." + strArray[2] + "." + strArray[3];
        }
        return productVersion;
      }
    }

    /// <summary>
    /// The checkbox that selects or clears every row at once. Its own change is raised first, and
    /// then the same value is copied onto each row.
    /// </summary>
    public bool IsHeaderCheckBoxChecked
    {
      get => this._isHeaderCheckBoxChecked;
      set
      {
        this._isHeaderCheckBoxChecked = value;
        this.RaisePropertyChanged(nameof (IsHeaderCheckBoxChecked));
        // Writes IsSelected on each PrintProject in ProjectSummaryDetails. For example, ticking
        // the header while the rows are mixed selects all of them.
        foreach (PrintProject printProject in this.ProjectSummaryDetails)
          printProject.IsSelected = value;
      }
    }

    /// <summary>
    /// Heading text, stored and announced as it is, with no preset fallback.
    /// </summary>
    public string LabelHeader
    {
      get => this._labelHeader;
      set
      {
        this._labelHeader = value;
        this.RaisePropertyChanged(nameof (LabelHeader));
      }
    }

    public bool IsButtonNextEnabled
    {
      get => true;
      set => this._isButtonNextEnabled = value;
    }

    /// <summary>
    /// Unlike Address, this getter stores the fetched preset value in _projectName. After the first
    /// non-blank read the name is fixed, and later changes in the business object are not seen
    /// until the field is set blank again. Caching the value raises no PropertyChanged.
    /// </summary>
    public string ProjectName
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._projectName))
        {
          // If the preset returns a blank name, the field stays blank and the lookup runs again on
          // the next read. An unlisted preset leaves the field as it was.
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              this._projectName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectName;
              break;
            case DesignPresets.LapSplice:
              this._projectName = LapSplice.Instance._lapspliceBusinessObject.ProjectName;
              break;
            case DesignPresets.ShearDowel:
              this._projectName = ShearDowels.Instance._shearDowelsBusinessObject.ProjectName;
              break;
            case DesignPresets.SpecialStructuralWall:
              this._projectName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectName;
              break;
            case DesignPresets.StarterBar:
              this._projectName = StarterBar.Instance._starterBarBusinessObject.ProjectName;
              break;
            case DesignPresets.CBP_Rectangula_Slab:
              this._projectName = RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName;
              break;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              this._projectName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectName;
              break;
            case DesignPresets.Undercut_Drilling_Slab:
              this._projectName = RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName;
              break;
            case DesignPresets.BaseMounted_Equipment:
              this._projectName = BaseMounted.Instance._baseMountedBusinessObject.ProjectName;
              break;
            case DesignPresets.CMU_Wall:
              this._projectName = MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectName;
              break;
          }
        }
        // Returns either the user-set name or the cached preset name; the getter does not tell the
        // two apart.
        return this._projectName;
      }
      set
      {
        if (value != this._projectName)
          this._projectName = value;
        this.RaisePropertyChanged(nameof (ProjectName));
      }
    }

    /// <summary>
    /// Falls back to the country in the user profile, not to the preset object, and does not store
    /// it. Clearing the field therefore shows the profile value again.
    /// </summary>
    public string ProjectCountry
    {
      get
      {
        return string.IsNullOrWhiteSpace(this._projectCountry) ? Globals.Default.ProfileInformation.Country : this._projectCountry;
      }
      set
      {
        if (value != this._projectCountry)
          this._projectCountry = value;
        this.RaisePropertyChanged(nameof (ProjectCountry));
      }
    }

    /// <summary>
    /// Same profile fallback as ProjectCountry, using the profile's State.
    /// </summary>
    public string ProjectState
    {
      get
      {
        return string.IsNullOrWhiteSpace(this._projectState) ? Globals.Default.ProfileInformation.State : this._projectState;
      }
      set
      {
        if (value != this._projectState)
          this._projectState = value;
        this.RaisePropertyChanged(nameof (ProjectState));
      }
    }

    /// <summary>
    /// Falls back to the profile's Zip, so the area code shown before any edit is the user's own
    /// postal code.
    /// </summary>
    public string ProjectAreaCode
    {
      get
      {
        return string.IsNullOrWhiteSpace(this._projectAreaCode) ? Globals.Default.ProfileInformation.Zip : this._projectAreaCode;
      }
      set
      {
        if (value != this._projectAreaCode)
          this._projectAreaCode = value;
        this.RaisePropertyChanged(nameof (ProjectAreaCode));
      }
    }

    /// <summary>
    /// Falls back to the selected preset's ProjectAddress, which is a separate field from the
    /// Address used above. It is read fresh on each get and not cached.
    /// </summary>
    public string ProjectStreetAddress
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._projectStreetAddress))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectAddress;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.ProjectAddress;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.ProjectAddress;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectAddress;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.ProjectAddress;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectAddress;
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress;
            case DesignPresets.BaseMounted_Equipment:
              return BaseMounted.Instance._baseMountedBusinessObject.ProjectAddress;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectAddress;
          }
        }
        return this._projectStreetAddress;
      }
      set
      {
        if (value != this._projectStreetAddress)
          this._projectStreetAddress = value;
        this.RaisePropertyChanged(nameof (ProjectStreetAddress));
      }
    }

    /// <summary>
    /// Falls back to the selected preset's ProjectEngineer, read fresh on each get.
    /// </summary>
    public string DesignerName
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._designerName))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectEngineer;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.ProjectEngineer;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.ProjectEngineer;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectEngineer;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.ProjectEngineer;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectEngineer;
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer;
            case DesignPresets.BaseMounted_Equipment:
              return BaseMounted.Instance._baseMountedBusinessObject.ProjectEngineer;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectEngineer;
          }
        }
        return this._designerName;
      }
      set
      {
        if (value != this._designerName)
          this._designerName = value;
        this.RaisePropertyChanged(nameof (DesignerName));
      }
    }

    /// <summary>
    /// Has no fallback, so it returns null until it is set.
    /// </summary>
    public string DesignerTitle
    {
      get => this._designerTitle;
      set
      {
        if (value != this._designerTitle)
          this._designerTitle = value;
        this.RaisePropertyChanged(nameof (DesignerTitle));
      }
    }

    /// <summary>
    /// Falls back to the selected preset's Company. Like the other non-cached fields, it follows
    /// the business object until the user types a value.
    /// </summary>
    public string DesignerCompany
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._designercompany))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Company;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.Company;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.Company;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Company;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.Company;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Company;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Company;
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Company;
            case DesignPresets.BaseMounted_Equipment:
              return BaseMounted.Instance._baseMountedBusinessObject.Company;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.Company;
          }
        }
        return this._designercompany;
      }
      set
      {
        if (value != this._designercompany)
          this._designercompany = value;
        this.RaisePropertyChanged(nameof (DesignerCompany));
      }
    }

    /// <summary>
    /// Falls back to the selected preset's Email, read fresh on each get.
    /// </summary>
    public string ContactEmail
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._contactEmail))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Email;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.Email;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.Email;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Email;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.Email;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Email;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Email;
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Email;
            case DesignPresets.BaseMounted_Equipment:
              return BaseMounted.Instance._baseMountedBusinessObject.Email;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.Email;
          }
        }
        return this._contactEmail;
      }
      set
      {
        if (value != this._contactEmail)
          this._contactEmail = value;
        this.RaisePropertyChanged(nameof (ContactEmail));
      }
    }

    /// <summary>
    /// Falls back to the selected preset's Phone, read fresh on each get.
    /// </summary>
    public string ContactPhone
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._contactPhone))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Phone;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.Phone;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.Phone;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Phone;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.Phone;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Phone;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Phone;
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.Phone;
            case DesignPresets.BaseMounted_Equipment:
              return BaseMounted.Instance._baseMountedBusinessObject.Phone;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.Phone;
          }
        }
        return this._contactPhone;
      }
      set
      {
        if (value != this._contactPhone)
          this._contactPhone = value;
        this.RaisePropertyChanged(nameof (ContactPhone));
      }
    }

    /// <summary>
    /// Caches the selected preset's DesignNotes in _projectNotes, the same way ProjectName does.
    /// The first non-blank notes stay until they are replaced or cleared through the setter. The
    /// cases are listed in a different order here, but they cover the same presets.
    /// </summary>
    public string ProjectNotes
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._projectNotes))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.LapSplice:
              this._projectNotes = LapSplice.Instance._lapspliceBusinessObject.DesignNotes;
              break;
            case DesignPresets.ShearDowel:
              this._projectNotes = ShearDowels.Instance._shearDowelsBusinessObject.DesignNotes;
              break;
            case DesignPresets.SpecialMomentFrame:
              this._projectNotes = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignNotes;
              break;
            case DesignPresets.SpecialStructuralWall:
              this._projectNotes = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignNotes;
              break;
            case DesignPresets.StarterBar:
              this._projectNotes = StarterBar.Instance._starterBarBusinessObject.DesignNotes;
              break;
            case DesignPresets.CBP_Rectangula_Slab:
              this._projectNotes = RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes;
              break;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              this._projectNotes = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignNotes;
              break;
            case DesignPresets.Undercut_Drilling_Slab:
              this._projectNotes = RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes;
              break;
            case DesignPresets.BaseMounted_Equipment:
              this._projectNotes = BaseMounted.Instance._baseMountedBusinessObject.DesignNotes;
              break;
            case DesignPresets.CMU_Wall:
              this._projectNotes = MasonryCMUWall.Instance._CMUWallBusinessObject.DesignNotes;
              break;
          }
        }
        return this._projectNotes;
      }
      set
      {
        if (value != this._projectNotes)
          this._projectNotes = value;
        this.RaisePropertyChanged(nameof (ProjectNotes));
      }
    }

    /// <summary>
    /// Falls back to the preset's CoverProjectCompanyLabel, read fresh on each get.
    /// BaseMounted_Equipment has no case here, so for that preset the stored value is returned even
    /// when it is blank.
    /// </summary>
    public string ProjectCompanyCover
    {
      get
      {
        if (string.IsNullOrWhiteSpace(this._projectCoverCompany))
        {
          switch (Globals.Default.SelectedDesignPreset)
          {
            case DesignPresets.SpecialMomentFrame:
              return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.LapSplice:
              return LapSplice.Instance._lapspliceBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.ShearDowel:
              return ShearDowels.Instance._shearDowelsBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.SpecialStructuralWall:
              return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.StarterBar:
              return StarterBar.Instance._starterBarBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.CBP_Rectangula_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.Adhesive_Soffit_of_Deck:
              return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.Undercut_Drilling_Slab:
              return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectCompanyLabel;
            case DesignPresets.CMU_Wall:
              return MasonryCMUWall.Instance._CMUWallBusinessObject.CoverProjectCompanyLabel;
          }
        }
        return this._projectCoverCompany;
      }
      set
      {
        if (value != this._projectCoverCompany)
          this._projectCoverCompany = value;
        // The event name is a string literal rather than nameof. Renaming the property means
        // updating this text, or bindings will stop getting updates.
        this.RaisePropertyChanged("ProjectCompanyCover");
      }
    }
  }
}
