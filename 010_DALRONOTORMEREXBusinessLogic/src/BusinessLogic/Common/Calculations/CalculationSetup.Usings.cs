namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

using System.Windows.Interop;

using AutoMapper;


using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;

using ServiceLocator = DALRONO.TORMEREX.Core.ServiceLocator;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

public partial class CalculationSetup {}
