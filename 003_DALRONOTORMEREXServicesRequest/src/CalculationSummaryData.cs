/*
 * A name and string value pair for one summary row, copied from a business-layer calculation
 * summary by a JSON round trip that matches property names.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class CalculationSummaryData
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public static explicit operator CalculationSummaryData(BO.CalculationSummary v) => JsonConvert.DeserializeObject<CalculationSummaryData>(JsonConvert.SerializeObject(v));
    }
}
