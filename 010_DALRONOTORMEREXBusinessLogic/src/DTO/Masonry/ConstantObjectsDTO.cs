/*
 * Five unit-dependent constants, each of which returns 1 for any unit string.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public static class ConstantObjectsDTO
    {
        /// <summary>
        /// The "Metric" test is an ordinal, case-sensitive match. Null, "metric" or any other text
        /// falls through to the second return, which also yields 1, so the result never depends on
        /// Unit. The same holds for ConstantEQ02 to ConstantEQ05.
        /// </summary>
        public static double ConstantEQ01(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }

            return 1;
        }

        public static double ConstantEQ02(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }
            return 1;
        }

        public static double ConstantEQ03(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }

            return 1;
        }

        public static double ConstantEQ04(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }

            return 1;
        }

        public static double ConstantEQ05(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }

            return 1;
        }

    }
}
