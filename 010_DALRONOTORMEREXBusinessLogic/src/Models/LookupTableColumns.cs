namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Lookup ids the design modules compare their selected lookup rows (Value) with.
    /// </summary>
    public static class LookupTableColumns
    {
        /// <summary>
        /// The masonry (CMU wall) lookups, one enum per Lookups.db table, valued by its ids. The
        /// masonry files name the same lookup under several spellings: each spelling is a member
        /// here (UserControls/Masonry/MasonryLookupNames.cs in the UI points the other type names
        /// at these enums). A name for something the lookup does not hold is negative, so it never
        /// matches a stored id.
        /// </summary>
        public static class CMUWallLookupTableColumns
        {
            /// <summary>vw_MS_FixtureType.FixtureTypeId: 1 base plate, 2 ledger; 0 is no fixture.</summary>
            public enum FixtureType
            {
                None = 0, NONE = 0, NONE_PLATE = 0, Unreinforced = 0,
                BasePlate = 1, Plate = 1, Base = 1, Foundation = 1, Anchor = 1, AnchorBolt = 1, BasePlateAnchors = 1, Flange = 1, Reinforced = 1,
                Ledger = 2, LedgerFixture = 2, Edge = 2,
                HeadedAnchor = -1, RectangularCustomPlate = -2, CastInPlace = -3, Post = -4, Embeded = -5, Embedded = -5, Slotted = -6,
                RoofOrElevatedCover = -7, HookTypeAnchor = -8, FlexuralStrapUnderside = -9, Column = -10, Spandrel = -11,
                Front = -13, Z_Pattern = -14, Ecc_Pattern = -15, Horizontal_Edge_Shot_Pattern = -16, Anchor_under_LCR = -17,
                SlabMounted = -18, Bracket = -19, Wall = -20,
            }

            /// <summary>
            /// vw_MS_FixtureLocation.LocationId: 1 face shell, 2 top of wall; 3 and 4 are the wall's left
            /// and right ends (FixtureLocation.Left/Right).
            /// </summary>
            public enum FixtureLocation
            {
                Side = 1, Face = 1, SideFace = 1, VerticalWall = 1, OnMasonryUnit = 1, Middle = 1,
                Top = 2, TopCenter = 2, HorizontalWall = 2, offTopOfWall = 2, North = 2, CyPlus = 2,
                End = 3, Left = 3, Corner = 3, West = 3,
                Right = 4, East = 4, CxPlus = 4,
                Bottom = -1, BottomCenter = -1, BOTTOM_OF_WALL = -1, offBottomOfWall = -1, Inside = -2, Borehole = -3,
            }

            /// <summary>vw_MS_UnitSize.UnitSizeId: 1 8 in. CMU, 2 12 in. CMU.</summary>
            public enum MasonryUnitSize
            {
                Masonry_Unit_8 = 1, Masonry_Unit_12 = 2,
                Masonry_Unit_6 = -1, Masonry_Unit_10 = -2, Std = -3, Queen = -4, King = -5,
            }

            /// <summary>vw_MS_UnitForm.UnitId: 1 hollow CMU, 2 grouted CMU (solid).</summary>
            public enum MasonryUnitForm
            {
                Lightweight = 1,
                SOLID_MASONRY_UNITS = 2,
                OpenEndBlock = -1, SplitFaceandScored = -2,
            }

            /// <summary>vw_MS_StructureBond.BondTypeId: 1 running bond, 2 stack bond.</summary>
            public enum MasonryStructure
            {
                RunningRight = 1, AlignedJoint = 1, MIDDLE_BLOCK = 1,
                StackedJoint = 2, MIDDLE_JOINT = 2,
                RunningLeft = -1, END_JOINT = -2, CMUWallXPlus = -3, CMUWallXMinus = -4, OutsideFacePull = -5, StandardBrick = -6,
                SingleWythe = -7, DoubleWythe = -8, DualWythe = -8, VeneerSystem = -9, BasePlate = -10, FlushPlate = -11,
                Stretcher = -12, LeftEnd = -13,
            }

            /// <summary>vw_MS_InstallationLayout.InstallationLayoutId: 1 two anchors, 2 four-anchor grid, 3 ledger anchors at centres.</summary>
            public enum InstallationLayout
            {
                Grid = 2, Single = 3, Standoff = -1,
            }

            /// <summary>vw_MS_FixtureLedgerSize.FixtureSizeId: 1 2x8, 2 2x10.</summary>
            public enum LedgerSize
            {
                HSS412X12Z04 = 1,
            }
        }
    }
}
