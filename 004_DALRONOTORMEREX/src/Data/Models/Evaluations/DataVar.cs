/*
 * Holds one notation text and its variable text as a pair.
 */
namespace DALRONO.TORMEREX.Data.Models.Evaluations
{
    public class DataVar
    {
        public string Notation { get; set; }

        public string Variable { get; set; }

    }
}
