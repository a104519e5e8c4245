using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace scenter2.Services
{
    /// <summary>
    /// The three palette colors are read from application resources on construction, so those keys
    /// must exist and hold Color values. Colors are handed out in first-request order and wrap: the
    /// fourth product gets product-color-1 again.
    /// </summary>
    public class ProductColorService : IProductColorService
    {
        // Dictionary to map product IDs to their colors
        private readonly Dictionary<string, SolidColorBrush> _colorMap = new();
        
        // A color palette to cycle through
        private readonly List<Windows.UI.Color> _colorPalette = new List<Windows.UI.Color>
        {
            (Windows.UI.Color)Application.Current.Resources["product-color-1"],
            (Windows.UI.Color)Application.Current.Resources["product-color-2"],
            (Windows.UI.Color)Application.Current.Resources["product-color-3"],
        };
        
        private int _colorIndex = 0;
        
        public SolidColorBrush GetBrushForProduct(string productId)
        {
            // If we already have a color for this product, return it
            if (_colorMap.TryGetValue(productId, out var brush))
            {
                // The same id always gets the same brush instance.
                return brush;
            }
            
            // Otherwise, assign a new color from our palette
            var color = _colorPalette[_colorIndex % _colorPalette.Count];
            _colorIndex++;
            
            // Create and store a new brush
            brush = new SolidColorBrush(color);
            _colorMap[productId] = brush;
            
            return brush;
        }
    }
}
