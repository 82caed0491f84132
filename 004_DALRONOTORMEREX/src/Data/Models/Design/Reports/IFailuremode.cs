/*
 * Contract for a failure-mode report entry that must also be referable and displayable. It adds
 * read-only utilization data and replaceable lists of messages and expressions.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Data.Models.Design.Reports
{
	public interface IFailuremode : IReferable, IDisplayable
	{
		UtlizationInfo UtilizationData { get; }

		ICollection<Message> Statements { get; set; }

		List<TExpression> Evaluations { get; set; }
	}
}
