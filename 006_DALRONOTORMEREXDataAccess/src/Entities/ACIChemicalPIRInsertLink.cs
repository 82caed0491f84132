/*
 * Joins one ACIChemicalPIR, referenced by ACIChemicalPIRID, to one insert ID, under its own Id
 * key.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIChemicalPIRInsertLink
    {
        public int Id { get; set; }
        public int ACIChemicalPIRID { get; set; }
        public int InsertID { get; set; }

        public virtual ACIChemicalPIR ACIChemicalPIR { get; set; }
    }
}
