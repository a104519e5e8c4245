/*
 * Places a product's script runner on the canvas as a Scripting widget, labelled with both product
 * names, opening at 240,60 with size 600 by 500.
 */
using scenter2.Enums;

namespace scenter2.ViewModels;

/// <summary>
/// Hosts the product's script runner (ScriptFeatureViewModel) on the canvas.
/// </summary>
public sealed class ScriptingWidgetViewModel : WidgetViewModel
{
    public ScriptFeatureViewModel Script { get; }

    public override WidgetKind Kind => WidgetKind.Scripting;

    public override string WidgetLabel => $"Scripting - {Product.LabeledName} - {Product.Name}";

    public ScriptingWidgetViewModel(ProductViewModel product, ScriptFeatureViewModel script)
        : base(product)
    {
        Script = script;
        X = 240; Y = 60; Width = 600; Height = 500;
    }
}
