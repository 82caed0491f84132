/*
 * Lists the failure modes a calculation can report, with explicit numeric values from 0 to 9.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public enum Failuremode
    {
        None = 0,   
        N_Steel = 1,   
        N_Breakout = 2,   
        N_Pullout = 3,   
        N_Blowout = 4,   
        N_Bond = 5,  
        V_Steel = 6, 
        V_Breakout = 7,
        V_Pryout = 8,
        Interaction = 9,
    }
}
