using DALRONO.TORMEREX.BusinessLogic.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Converters
{
    /// <summary>
    /// Shows a warning icon when the row's load definition occurs more than once in the grid.
    /// </summary>
    internal class UserLoadDefinitionValidation: IMultiValueConverter
    {
        #region Convert method definition
        /// <summary>
        /// Convert source to target.        
        /// </summary>
        /// <param name="values">Values to convert.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Parameter to support conversion.</param>
        /// <param name="culture">Culture info.</param>
        /// <returns>Target object.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {           
            // values[0] must be a string or null and values[1] the grid's ItemCollection; other
            // types throw on the casts.
            string LoadDefinition = (string)values[0];

            //wrapping the values from item source to a list
            List<LoadWizardModel> lstLoadCollection = new List<LoadWizardModel>();
            var collView = (ItemCollection)values[1];
            // SourceCollection is read instead of the view, so filtering or sorting in the grid
            // does not change the count; every item must be a LoadWizardModel.
            foreach (var item in collView.SourceCollection)
            {
                lstLoadCollection.Add((LoadWizardModel)item);
            }

            //Checking if load-combination is not unique will return a visibility value to displaying the warning image
            if (lstLoadCollection != null && lstLoadCollection.Where(i => i.LoadDefinition == LoadDefinition).Count() > 1)
            {
                // A count above one includes the row itself, so a single duplicate elsewhere makes
                // both rows show the icon.
                return Visibility.Visible;
            }
            else
            {
                //if it is unique - then the warning image stays collapsed
                return Visibility.Collapsed;
            }
        }        
        #endregion

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
