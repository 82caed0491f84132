namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Lookup ids the design modules compare their selected lookup rows (Value) with.
    /// </summary>
    public static class LookupTableColumns
    {
        /// <summary>
        /// The masonry (CMU wall) lookups, one enum per Lookups.db table, valued by the ids the
        /// masonry calculation and views compare with. The masonry files name the same lookup under
        /// several spellings: each spelling is a member here, valued by what the code does with it
        /// (UserControls/Masonry/MasonryLookupNames.cs in the UI points the other type names at
        /// these enums). A name for something the lookup does not hold is negative, so it never
        /// matches a stored id.
        /// </summary>
        public static class CMUWallLookupTableColumns
        {
            /// <summary>vw_MS_FixtureType.FixtureTypeId: 1 no fixture (the anchor alone), 2 plate, 3 ledger.</summary>
            public enum FixtureType
            {
                None = 1, NONE = 1, NONE_PLATE = 1, Anchor = 1, HookTypeAnchor = 1, Spandrel = 1, Embeded = 1, Embedded = 1,
                Bracket = 1, Unreinforced = 1, WallMounted = 1,
                BasePlate = 2, Plate = 2, Base = 2, Foundation = 2, RectangularCustomPlate = 2, AnchorBolt = 2, HeadedAnchor = 2,
                BasePlateAnchors = 2, Flange = 2, Slotted = 2, RoofOrElevatedCover = 2, SlabMounted = 2, Wall = 2, Reinforced = 2,
                Ledger = 3, LedgerFixture = 3, Edge = 3, FlexuralStrapUnderside = 3, Column = 3,
                CastInPlace = -1, Post = -2, Front = -3, Z_Pattern = -4, Ecc_Pattern = -5, Horizontal_Edge_Shot_Pattern = -6,
                Anchor_under_LCR = -7,
            }

            /// <summary>
            /// vw_MS_FixtureLocation.LocationId: 1 the wall face, 2 the top of the wall, 3 the wall's end.
            /// Face and Borehole are also read as installation layout ids (1 one anchor, 6 the first
            /// ledger layout).
            /// </summary>
            public enum FixtureLocation
            {
                Side = 1, Face = 1, Right = 1, East = 1, VerticalWall = 1, FaceAndInner = 1, offTopOfWall = 1, LeftOfPage = 1,
                Top = 2, TopCenter = 2, North = 2, HorizontalWall = 2, SideFace = 2, OnMasonryUnit = 2, CyPlus = 2, Outside = 2,
                offBottomOfWall = 2, TopOfPage = 2,
                End = 3, Left = 3, West = 3, Corner = 3, CxPlus = 3, Inside = 3, RightAndMiddle = 3, RightOfPage = 3,
                BottomCenter = -1, BOTTOM_OF_WALL = -1, LedgerAngleToConcrete = -2,
                Borehole = 6,
            }

            /// <summary>
            /// The same location ids named by their place in the location list, top to bottom, as the
            /// 3D view's anchor row filter names them.
            /// </summary>
            public enum FixtureLocationListEntry
            {
                Top = 1, Middle = 2, Bottom = 3,
            }

            /// <summary>vw_MS_UnitSize.UnitSizeId: 1 6 in., 2 8 in., 3 10 in., 4 12 in. units.</summary>
            public enum MasonryUnitSize
            {
                Masonry_Unit_6 = 1, Std = 1, Masonry_Unit_8 = 2, Queen = 2, Masonry_Unit_10 = 3, King = 3, Masonry_Unit_12 = 4,
            }

            /// <summary>vw_MS_UnitForm.UnitId: 1 closed-end block, 2 open-end block (always grouted).</summary>
            public enum MasonryUnitForm
            {
                Block = 1, Lightweight = 1,
                OpenEndBlock = 2, Single_Open_End = 2,
                SOLID_MASONRY_UNITS = -1, SplitFaceandScored = -2, Double_Open_End = -3,
            }

            /// <summary>
            /// vw_MS_StructureBond.BondTypeId: where the fixture sits along the wall, 1 in the middle of a
            /// block, 2 at the wall's start (measured from the Cx- edge, toward +X), 3 at its end
            /// (measured from the Cx+ edge, toward -X).
            /// </summary>
            public enum MasonryStructure
            {
                MIDDLE_BLOCK = 1, SingleWythe = 1,
                MIDDLE_JOINT = 2, RunningRight = 2, CMUWallXPlus = 2, AlignedJoint = 2, StandardBrick = 2, DoubleWythe = 2,
                Stretcher = 2, FlushPlate = 2, cmuBlock16 = 2,
                END_JOINT = 3, RunningLeft = 3, CMUWallXMinus = 3, StackedJoint = 3, OutsideFacePull = 3, VeneerSystem = 3,
                DualWythe = 3, LeftEnd = 3, BasePlate = 3, cmuBlock18 = 3,
            }

            /// <summary>
            /// vw_MS_InstallationLayout.InstallationLayoutId: plate layouts 1 one anchor, 2 and 3 two
            /// anchors (along and across), 4 and 5 four anchors, 9 custom; ledger layouts 6, 7 and 8
            /// (anchors at 8, 16 and 24 in.).
            /// </summary>
            public enum InstallationLayout
            {
                AnchorLayout1 = 1, Perimeter = 1, PerimeterEnds = 1, Single = 1, OneRowOneCol = 1,
                AnchorLayout2 = 2, EquallySpaced = 2, Spaced = 2, Stagger = 2, TwoAnchorsRowA = 2, OneRowTwoCols = 2, StraightBond = 2,
                AnchorLayout3 = 3, StaggeredPattern = 3, Veneer = 3, Symmetric = 3, TwoAnchorsColumn = 3, TwoRowsTwoCols = 3, RunningBond = 3,
                Grid = 4,
                LedgerAt8In = 6,
                Custom = 9, CustomPattern = 9, CUSTOM = 9,
                Standoff = -1,
            }

            /// <summary>vw_MS_FixtureLedgerSize.FixtureSizeId.</summary>
            public enum LedgerSize
            {
                HSS412X12Z04 = 1,
            }
        }
    }
}
