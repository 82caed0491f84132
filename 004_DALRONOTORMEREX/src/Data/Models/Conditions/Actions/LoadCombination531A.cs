namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    //5.3.1.A
    public partial class LoadCombination531A : LoadCombinationBase
    {
        /// <summary>
        /// Both strings are empty here.
        /// </summary>
        public override string Reference => "";

        public override string Defsetion => "";
    }
}
