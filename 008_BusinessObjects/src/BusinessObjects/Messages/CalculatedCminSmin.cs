/*
 * Holds two double results, Cmin and Smin, as a settable pair with no further logic.
 */
namespace BusinessObjects.Messages
{
    public class CalculatedCminSmin
    {
        public double Cmin { get; set; }
        public double Smin { get; set; }
    }
}
