/*
 * Delegate matching IValueConverter.Convert's parameters, returning the converted object.
 */
using System;
using System.Globalization;

namespace System.Windows.Data
{
    public delegate object ConvertHandler(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
}
