using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
	/// <summary>
	/// PIR Selected LoadCondition given by the user.
	/// </summary>
	public class PIRSelectedLoadCondition1
    {
        /// <summary>
        /// The condition picked by the user; it is null until a selection has been made.
        /// </summary>
        public LoadCondition SelectedLoadCondition { get; set; }
    }
}
