/*
 * Declares four parameterless queries returning the design type, unit, method and preset lists as
 * view rows.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IDesignRepository
    {
        List<DesignTypeView> LoadDesignTypes();
        List<DesignUnitsView> LoadDesignUnits();
        List<DesignMethodView> LoadDesignMethods();
        List<DesignPresetView> LoadDesignPresets();
    }
}
