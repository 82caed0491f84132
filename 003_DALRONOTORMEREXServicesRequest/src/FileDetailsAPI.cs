/*
 * Plain carrier of a design file's identifiers and settings as strings, plus an integer IsRead; it
 * has no conversion operator, so callers fill it directly.
 */
using System;

namespace DALRONO.TORMEREX.Services.Request
{
    public class FileDetailsAPI
    {
        public string DesignID { get; set; }
        public string UserID { get; set; }
        public string DesignFileName { get; set; }
        public string DesignPreset { get; set; }
        public string DesignType { get; set; }
        public string DesignMethod { get; set; }
        public string DesignUnit { get; set; }
        public string VersionNumber { get; set; }

        public Int32 IsRead { get; set; }
    }
}
