/*
 * Describes a published design standard: its number, title, publication and revision dates,
 * issuing organization, a link and a summary.
 */
using System;
using DALRONO.TORMEREX.Data.Models.Tables.Accounts;

namespace DALRONO.TORMEREX.Data.Models.Design.Standard
{
    public class StandardDocument
    {
        public string Number { get; set; } = string.Empty;

        public string Title { get; set; } = string.Empty;

        public DateTime DatePublished { get; set; }

        public DateTime DateRevised { get; set; }

        public Organization Organization { get; set; }

        public string URL { get; set; }

        public string Summary { get; set; }
    }
}
