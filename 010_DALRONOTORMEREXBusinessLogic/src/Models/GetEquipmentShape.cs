/*
 * Reads equipment shapes from the load repository and maps each one to an EquipmentShape with its
 * value, localized and English names, dimensions and an image. Unlike the other lookup models, the
 * query is an instance method. The repository it uses is still static and shared: each constructor
 * sets it, and the method resolves it again if it is still null. Errors are logged and an empty
 * collection is returned.
 */
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class GetEquipmentShape
    {
        #region PrivateFields
        private static ILoadRepository _loadRepository = null;
        #endregion

        public GetEquipmentShape()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }

        #region Public Methods
        /// <summary>
        /// Fetch Equipment Shapes
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<EquipmentShape> GetEquipmentShapes()
        {
            try
            {
                if (_loadRepository == null)
                {
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
                }

                var equipmentShapeList = _loadRepository.LoadEquipmentShapes();

                // Null and empty results give the same empty collection.
                if (equipmentShapeList == null || equipmentShapeList.Count == 0)
                {
                    return new ObservableCollection<EquipmentShape>();
                }

                // A shape without an image gets one from LoadPlaceholderImage. Name uses the
                // current culture, while EngName keeps the English text.
                return new ObservableCollection<EquipmentShape>(equipmentShapeList.Select(item => new EquipmentShape
                {
                    Value = item.Value,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                    EngName = item.English,
                    Height = item.Height,
                    Width = item.Width,
                    Radius = item.Radius,
                    Length = item.Length,
                    Image = item.Image ?? CommonDBHelper.LoadPlaceholderImage()
                }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while getting Surface Types from sdf", ex);
                return new ObservableCollection<EquipmentShape>();
            }



        }
        #endregion


        #region ApplicationLogger
        [field: NonSerialized]
        static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion
    }
}
