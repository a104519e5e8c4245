/*
 * Ties a widget to a required product, deriving its title-bar color and label from it and raising
 * WidgetLabel changes when the product's Name or PortName changes.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Media;
using System;
using System.ComponentModel;
using scenter2.Services;

namespace scenter2.ViewModels;

public abstract class WidgetViewModel : WidgetBaseViewModel
{
private ProductViewModel _product;
public ProductViewModel Product
{
    get => _product;
    set
    {
        // Only a real change subscribes to the new product and raises notifications for the label
        // and color that depend on it.
        if (SetProperty(ref _product, value))
        {
            if (_product != null)
                _product.PropertyChanged += OnProductPropertyChanged;

            OnPropertyChanged(nameof(WidgetLabel));
            OnPropertyChanged(nameof(ProductColor));
        }
    }
}

    /// <summary>
    /// The field initializer runs before the constructor body, so the color service must be
    /// registered before any widget is created or construction throws.
    /// </summary>
    private readonly IProductColorService _colorService =
        App.Services.GetRequiredService<IProductColorService>();

    protected WidgetViewModel(ProductViewModel product)
    {
       // A null product throws, so derived classes can rely on Product being set.
       Product = product ?? throw new ArgumentNullException(nameof(product));
    }

    /// <summary>
    /// The per-product brush is used only while the app setting is on; otherwise the base gray
    /// brush is returned.
    /// </summary>
    public override SolidColorBrush ProductColor
        => AppSettingsViewModel.Instance.ColorWidgetsByProductEnabled
            ? _colorService.GetBrushForProduct(Product?.Id)
            : base.ProductColor;

public override string WidgetLabel
{
    get
    {
        if (Product == null) return base.WidgetLabel;
        return $"Widget - {Product.LabeledName} - {Product.Name}";
    }
}

    private void OnProductPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ProductViewModel.Name) ||
            e.PropertyName == nameof(ProductViewModel.PortName))
        {
            OnPropertyChanged(nameof(WidgetLabel));
        }
    }

}
