/*
 * Supplies the back-conversion half of four WPF converters that are declared as partial classes.
 * The single-value bool converter refuses any conversion back to the source. The three multi-value
 * converters return no source values.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace SelriLia.Converter
{
    public partial class BoolToVisibleConverters : IValueConverter
    {
        /// <summary>
        /// Throwing NotSupportedException means a TwoWay or OneWayToSource binding through this
        /// converter fails when it tries to write back. Use it only for one-way display bindings.
        /// </summary>
        public  object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        
    }
    public partial class BoolWithStringToVisibleConverters : IMultiValueConverter
    {

        /// <summary>
        /// Returning null reports to WPF that no conversion back is possible, so none of the bound
        /// sources are updated.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        
    }

    partial class CameraSettingItem2CheckConverter : IMultiValueConverter
    {

        /// <summary>
        /// As with the other multi-value converters here, null pushes nothing back to the bound
        /// sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }

    partial class SubCameraSettingItem2CheckConverter : IMultiValueConverter
    {

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }
}
