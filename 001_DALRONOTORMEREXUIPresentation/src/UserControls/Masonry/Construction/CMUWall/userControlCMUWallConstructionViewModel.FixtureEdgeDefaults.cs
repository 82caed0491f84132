/*
 * Supplies fixed default values in paired imperial and metric forms through a nested static class
 * of constants; it holds no state and has no methods, so callers read the values directly.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpo;

using Microsoft.Extensions.DependencyInjection;

using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.Logging;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public static class FixtureEdgeDefaults
        {
            /// <summary>
            /// Each metric edge default is the imperial value times 25.4, for example 20 × 25.4 =
            /// 508 and 16 × 25.4 = 406.4; these defaults are strings, while the spacings below are
            /// doubles.
            /// </summary>
            public const string ImperialCY_Default = "20";
            public const string MetricCY_Default = "508";
            public const string ImperialCX_Default = "16";
            public const string MetricCX_Default = "406.4";
            public const string ImperialLR_Default = "8";
            public const string MetricLR_Default = "203.2";
            /// <summary>
            /// The spacing pair are separate round values rather than a conversion, since 4 inches
            /// is 101.6 mm.
            /// </summary>
            public const double DefaultSpacingInch = 4.0;
            public const double DefaultSpacingMm = 100.0;

            /// <summary>
            /// Consecutive sizes differ by 1 inch in imperial and 25.4 mm in metric, for example
            /// 1.313 − 0.313 = 1 and 33.274 − 7.874 = 25.4.
            /// </summary>
            public const string Imperial_UnitSize6 = "0.313";
            public const string Imperial_UnitSize8 = "1.313";
            public const string Imperial_UnitSize10 = "2.313";
            public const string Imperial_UnitSize12 = "3.313";
            public const string Metric_UnitSize6 = "7.874";
            public const string Metric_UnitSize8 = "33.274";
            public const string Metric_UnitSize10 = "58.674";
            public const string Metric_UnitSize12 = "84.074";
            /// <summary>
            /// Each maximum is its size number minus 0.375, for example 6 − 0.375 = 5.625, so the
            /// values rise by 2 per size step.
            /// </summary>
            public const double MaxUnitSizeW6 = 5.625;
            public const double MaxUnitSizeW8 = 7.625;
            public const double MaxUnitSizeW10 = 9.625;
            public const double MaxUnitSizeW12 = 11.625;
            /// <summary>
            /// Metric maximums are the imperial ones times 25.4, for example 5.625 × 25.4 =
            /// 142.875.
            /// </summary>
            public const double MaxUnitSizeMW6 = 142.875;
            public const double MaxUnitSizeMW8 = 193.675;
            public const double MaxUnitSizeMW10 = 244.475;
            public const double MaxUnitSizeMW12 = 295.275;
        }
    }
}
