/*
 * Supplies five equation constants keyed by a unit string. Each method compares Unit with
 * "Metric", yet both branches of every conditional return 1, so every call returns 1 for any
 * input, including null.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    public static class ConstantObjects
    {
        public static double ConstantEQ01(string Unit)
        {
            return (Unit == "Metric") ? 1 : 1;
        }

        public static double ConstantEQ02(string Unit)
        {
            return (Unit == "Metric") ? 1 : 1;
        }

        public static double ConstantEQ03(string Unit)
        {
            return (Unit == "Metric") ? 1 : 1;
        }

        public static double ConstantEQ04(string Unit)
        {
            return (Unit == "Metric") ? 1 : 1;
        }

        public static double ConstantEQ05(string Unit)
        {
            return (Unit == "Metric") ? 1 : 1;
        }
    }
}
