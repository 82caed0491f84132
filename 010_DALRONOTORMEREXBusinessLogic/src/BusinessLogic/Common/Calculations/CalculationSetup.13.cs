namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

using System.Windows.Interop;

using AutoMapper;

using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Contracts;
using DALRONO.TORMEREX.DataAccess.DbModels;
using DALRONO.TORMEREX.DataAccess.ServiceContracts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.MasonryLogic.Calculations.ShearPO14;
using DALRONO.TORMEREX.Shared;

using ServiceLocator = DALRONO.TORMEREX.Core.ServiceLocator;

public partial class CalculationSetup {}
