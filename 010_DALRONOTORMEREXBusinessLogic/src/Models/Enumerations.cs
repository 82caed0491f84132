namespace DALRONO.TORMEREX.BusinessLogic
{
    /// <summary>
    /// Design unit codes as Globals holds them (1 US customary, 2 metric).
    /// </summary>
    public enum Unit
    {
        English = 1,
        Imperial = English,
        Metric = 2
    }

    /// <summary>
    /// Codes the business objects compare Globals and quantity attributes with.
    /// </summary>
    public static class Enumerations
    {
        public enum SUdesignUnit { US = 1, IS = 2 }

        public enum DesignUnit { IMPERIAL = 1, METRIC = 2 }

        /// <summary>
        /// No design type of the start screen (1 to 5) is the professional one.
        /// </summary>
        public enum DesignType { PROFESSIONAL = 0 }

        public enum Derivitive { Pressure = 37 }
    }
}
