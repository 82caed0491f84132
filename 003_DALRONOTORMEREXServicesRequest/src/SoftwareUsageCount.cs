/*
 * Records a user ID with an open date and an open count; no validation attributes are applied.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    public class SoftwareUsageCount
    {
        public String UserID { get; set; }
        public DateTime OpenDate { get; set; }
        public int OpenCount { get; set; }
    }
}
