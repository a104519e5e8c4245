/*
 * Turns a bound collection into a Visibility: a non-empty collection shows the element and an
 * empty one collapses it, with Invert swapping the two outcomes.
 */
using System;
using System.Collections;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public class CollectionEmptyToVisibilityConverter : IValueConverter
    {
        public bool Invert { get; set; } = false;

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            bool isEmpty;

            switch (value)
            {
                case ICollection collection:
                    isEmpty = collection.Count == 0;
                    break;
                // Sequences without a Count are probed by asking for one element, so at most the
                // first item is produced.
                case IEnumerable enumerable:
                    var enumerator = enumerable.GetEnumerator();
                    isEmpty = !enumerator.MoveNext();
                    break;
                // Null or any value that is not a sequence counts as empty.
                default:
                    isEmpty = true;
                    break;
            }

            // With Invert true, an empty list gives Visible and a list of three items gives
            // Collapsed.
            bool show = Invert ? isEmpty : !isEmpty;
            return show ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
