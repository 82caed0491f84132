using System;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// One remark printed in the warnings section of a report.
    /// </summary>
    [Serializable]
    public class WarningsforReport
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public string Key { get; set; }
    }
}
