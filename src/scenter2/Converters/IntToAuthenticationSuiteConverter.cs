/*
 * Describes an integer bit mask of authentication suites as a comma-separated list of names; zero
 * reads Open and a non-integer value reads as an empty string.
 */
using System;
using System.Collections.Generic;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public class IntToAuthenticationSuiteConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {

            if (value is int intValue)
            {
                if (intValue == 0)
                {
                    return "Open";
                }
                // Each set bit adds its name in ascending bit order, so 0x12 gives "PSK, WPA2".
                var suites = new List<string>();
                // AKM bit definitions
                if ((intValue & 0x1) != 0) suites.Add("shared secret");
                if ((intValue & 0x2) != 0) suites.Add("PSK");
                if ((intValue & 0x4) != 0) suites.Add("EAP");
                if ((intValue & 0x8) != 0) suites.Add("WPA");
                if ((intValue & 0x10) != 0) suites.Add("WPA2");
                if ((intValue & 0x20) != 0) suites.Add("WPA3");
                // Bits above 0x20 add no name, so a value made only of such bits, like 0x40,
                // yields an empty string instead of Open.
                return string.Join(", ", suites);
            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
