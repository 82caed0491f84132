namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

using System.Windows.Interop;

using AutoMapper;


using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;

using ServiceLocator = DALRONO.TORMEREX.Core.ServiceLocator;

public partial class CalculationSetup {}
