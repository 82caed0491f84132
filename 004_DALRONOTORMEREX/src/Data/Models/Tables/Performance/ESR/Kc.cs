/*
 * Pairs a cracked and an uncracked integer value.
 */
namespace DALRONO.TORMEREX.Data.Models.Tables.Performance.ESR;

public class Kc
{
    public int Cracked { get; set; }
    public int Uncracked { get; set; }
}
