namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// This class has no Table or Key attribute. It relies on Entity Framework conventions or on
    /// being filled by a raw query.
    /// </summary>
    public class LoadApprovalConditions
    {
        // ID AS Value: INT
        public int Value { get; set; }

        // EnglishName AS Name: NVARCHAR
        public string Name { get; set; }
    }
}
