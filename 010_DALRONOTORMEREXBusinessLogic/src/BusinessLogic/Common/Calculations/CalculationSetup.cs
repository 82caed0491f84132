/*
 * Stores one of three business-object types in a dynamic field, then calls SetDesign with the
 * runtime type name; design and force are left public for callers.
 */
#nullable disable
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;

#nullable disable
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
  public partial class CalculationSetup {
    /// <summary>
    /// Dynamic, so later calls resolve against whichever wrapped type was stored.
    /// </summary>
    private dynamic BusinessObject;
    public Design design;
    public Force force;
    private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

    public CalculationSetup(object methodObj)
    {
      Type type = methodObj.GetType();
      // Matching uses the simple type name, so a subclass falls through, leaving BusinessObject
      // null while SetDesign still runs.
      switch (type.Name)
      {
        case "RectangularSlabBusinessObject":
          this.BusinessObject = (object) (RectangularSlabBusinessObject) methodObj;
          break;
        case "BaseMountedBusinessObject":
          this.BusinessObject = (object) (BaseMountedBusinessObject) methodObj;
          break;
        case "SoffitOfDeckMemberBusinessObject":
          this.BusinessObject = (object) (SoffitOfDeckMemberBusinessObject) methodObj;
          break;
      }
      this.SetDesign(type.Name);
    }

    /// <summary>
    /// Sets nothing; every field except the logger stays null.
    /// </summary>
    public CalculationSetup()
    {
    }
  }
}
