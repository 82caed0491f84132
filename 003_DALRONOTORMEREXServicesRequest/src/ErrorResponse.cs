/*
 * Pairs an error message with a ModelState holding a list of strings; both start null.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Services.Request
{
    public class ErrorResponse
    {
        public string Message { get; set; }
        public ModelState ModelState { get; set; }
    }

    public class ModelState
    {
        public List<string> PropertyName { get; set; }
    }
}
