/*
 * Declares lookups for geometry options. Most take no arguments, while profile types are filtered
 * by design method, plate materials by specification and design unit, and profile members by
 * profile family.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IGeometryRepository
    {
        List<StandOffTypeView> GetStandoffTypes();
        List<ProfileTypeView> GetProfileTypes(int selectedDesignMethod);
        List<PlateShapeView> GetPlateShapes();
        List<PatternTypeView> GetPatternTypes();
        List<PlateMaterialView> GetPlateMaterials(int specificationID, int designUnit);
        List<ProfileMemberView> GetProfileMembers(int profileFamilyID);
        List<MaterialBaseFormView> GetMaterialBaseForms();
        List<GetPlateShapeForBMEView> GetPlateShapeForBME();
    }
}
