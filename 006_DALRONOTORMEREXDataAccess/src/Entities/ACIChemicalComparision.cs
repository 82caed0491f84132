namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Pairs an insert with a competitor chemical record and a Braterio chemical record for
    /// comparison.
    /// </summary>
    public class ACIChemicalComparision
    {
        public int ID { get; set; }
        public int InsertID { get; set; }
        public int ACIChemicalIDOther { get; set; }
        public int ACIChemicalIDBraterio { get; set; }
    }
}
