/*
 * Places widget view models on a product's canvas, or hands standalone kinds to the widget host.
 * Product widgets go through EnsureOnProduct, which reuses an existing widget with the same Id and
 * stacks the result above every widget visible in the owning workspace.
 */
using scenter2.Enums;
using scenter2.ViewModels;

namespace scenter2.Services
{
	public sealed class WidgetLauncher : IWidgetLauncher
	{
		private readonly IWidgetVmFactory _factory;
		private readonly IWidgetHost          _host;

		public WidgetLauncher(IWidgetVmFactory factory, IWidgetHost host)
		{ _factory = factory; _host = host; }

		public WidgetViewModel Show(ProductViewModel product, WidgetKind kind)
		{
			var vm = _factory.Create(kind, product);
			return EnsureOnProduct(product, vm);
		}

		public BluetoothGattClientWidgetViewModel ShowGattClient(
			ProductViewModel product, BluetoothConnectionFeature connection)
		{
			var vm = _factory.CreateGattClient(product, connection);
			return (BluetoothGattClientWidgetViewModel)EnsureOnProduct(product, vm);
		}

		/// <summary>
		/// Returns one above the highest ZIndex among the workspace's visible widgets, falling back
		/// to the product's own widgets and then to 0. A widget that is already on top still moves
		/// up by one.
		/// </summary>
		private static int NextZ(ProductViewModel product)
		{
			var workspace = product.OwnerWorkspace;

			if(workspace?.VisibleWidgets?.Count > 0)
				return workspace.VisibleWidgets.Max(w => w.ZIndex) + 1;

			if(product.Widgets.Count > 0)
				return product.Widgets.Max(w => w.ZIndex) + 1;

			return 0;
		}

		private static WidgetViewModel EnsureOnProduct(ProductViewModel product, WidgetViewModel vm)
		{
			var existing = product.Widgets.FirstOrDefault(w => w.Id == vm.Id);
			if(existing is not null)
			{
				var next = NextZ(product);
				if(existing.ZIndex != next) existing.ZIndex = next;
				return existing;
			}

			vm.ZIndex = NextZ(product);
			vm.RequestClose ??= () => product.Widgets.Remove(vm);
			product.Widgets.Add(vm);
			return vm;
		}

		public WidgetBaseViewModel ShowStandalone(WidgetKind kind)
		{
			var vm = _factory.CreateStandalone(kind);
			_host.AddStandaloneWidget(vm);
			return vm;
		}
	}
}
