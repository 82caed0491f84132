namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout
    {
        /// <summary>Standoff types as Lookups.db numbers them (vw_LoadStandOffTypes; 4 and 5 as StandOffType has them).</summary>
        private enum Fittings { NoStandoff = 1, DoubleStandOffwithGrout = 2, SingleStandOffwithoutShimPlates = 3, ClampandSingleStandOff = 4, SingleStandOffwithShimPlates = 5 }

        /// <summary>Nut families (NutFamilyID) as the anchor labels number them: 4 nut and washer, 5 slotted, 7/8 single nut, 9 clamp.</summary>
        private enum NutsFamilyEnum { NutAndWasher = 4, NutAndSlotted = 5, SingleNutingVersion = 7, WithoutNut = 8, SingleNutingUsingClamp = 9 }

        /// <summary>Insert-type anchor family; Lookups.db lists none, so its id matches no shipped family.</summary>
        private enum SectionFamily { InsertType = -1 }

        /// <summary>Standoff types stress analysis rejects; Lookups.db lists neither, so they match no shipped type.</summary>
        private static class BaseplateDesignLists
        {
            public enum enumStandoffType { HollowJacks_SquareHT = -1, HollowJacks_RoundHT = -2 }
        }
    }
}
