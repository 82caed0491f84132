/*
 * Error message row with an ID key, a name and English text.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ErrorMessage
    {
        public int ID { get; set; }
        public string ErrorMessageName { get; set; }
        public string English { get; set; }
    }
}
