/*
 * Static helpers ConstantEQ01 to ConstantEQ05 each take a unit name and return 1 both for "Metric"
 * and for any other value, including null. Every call therefore returns 1 whatever unit is passed.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public static class ConstantObjectsDTO
    {
        public static double ConstantEQ01(string Unit)
        {
            // String == compares ordinally and case-sensitively, so "metric" or a null unit takes
            // the else branch; both branches return the same value.
            if (Unit == "Metric")
            {
                return 1;
            }
            else
            {
                return 1;
            }

        }

        public static double ConstantEQ02(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }
            else
            {
                return 1;
            }

        }

        public static double ConstantEQ03(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }
            else
            {
                return 1;
            }

        }

        public static double ConstantEQ04(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }
            else
            {
                return 1;
            }

        }

        public static double ConstantEQ05(string Unit)
        {
            if (Unit == "Metric")
            {
                return 1;
            }
            else
            {
                return 1;
            }

        }
    }
}
