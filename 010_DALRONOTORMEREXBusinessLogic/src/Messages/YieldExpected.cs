/*
 * Carries a single flag saying whether yield is expected.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class YieldExpected
    {
        /// <summary>
        /// IsYieldExpected
        /// </summary>
        public bool IsYieldExpected { get; set; }
    }
}
