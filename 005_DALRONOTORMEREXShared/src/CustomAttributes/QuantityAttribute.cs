namespace DALRONO.TORMEREX.Shared.CustomAttributes
{
    /// <summary>
    /// The quantity tag under the name the shared code imports. It is the BusinessObjects
    /// attribute itself (same QuantityType, QType and To), so readers that accept either type
    /// treat both alike.
    /// </summary>
    public class QuantityAttribute : BusinessObjects.QuantityAttribute
    {
        public QuantityAttribute(QuantityType quantityType, int to = -1) : base(quantityType, to)
        {
        }

        /// <summary>
        /// The stress unit the stored value is given in, kept in To.
        /// </summary>
        public QuantityAttribute(QuantityType quantityType, eStress to) : base(quantityType, (int)to)
        {
        }
    }

    public enum eStress
    {
        MPa,
        psi
    }
}
