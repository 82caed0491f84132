using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    /// <summary>
    /// Contract for anchor lookups; members are declared on the implementing repository.
    /// </summary>
    public partial interface IAnchorRepository
    {
    }
}
