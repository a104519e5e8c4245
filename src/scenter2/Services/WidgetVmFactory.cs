/*
 * Creates the view model for each WidgetKind and pairs it with the product feature it displays.
 * ActivatorUtilities fills the constructor from the product and feature supplied here and resolves
 * any remaining parameters from the service provider. Create can also restore saved geometry and
 * title from a WidgetDto, and it makes closing remove the widget from the product's list.
 * CreateGattClient and CreateStandalone build their view models without that close wiring.
 */
using Microsoft.Extensions.DependencyInjection;
using scenter2.Enums;
using scenter2.Models.Persistence;
using scenter2.ViewModels;

namespace scenter2.Services
{
	public sealed class WidgetVmFactory : IWidgetVmFactory
	{
		private readonly IServiceProvider _sp;
		public WidgetVmFactory(IServiceProvider sp) => _sp = sp;
		
		public WidgetViewModel Create(WidgetKind kind, ProductViewModel? product, WidgetDto? state = null)
		{
			return Create(kind, product, context: null, state);
		}

		public WidgetViewModel Create(WidgetKind kind, ProductViewModel? product, object? context, WidgetDto? state = null)
		{
			// Every kind except DebugLog needs a product, because each switch arm reads a feature
			// from it.
			if(kind != WidgetKind.DebugLog && product is null)
				throw new ArgumentNullException(nameof(product), "Product is required for this widget.");

			// Each arm passes the product and its matching feature. Scripting instead wraps a new
			// ScriptFeature, built from the controller's Scm, in a ScriptFeatureViewModel. Kinds
			// with no arm throw NotSupportedException.
			WidgetViewModel vm = kind switch
			{
				WidgetKind.TerminalColored =>
						ActivatorUtilities.CreateInstance<TerminalWidgetViewModel>(_sp, product!, product!.GetFeature<Features.CommunicationLogFeature>()),
				WidgetKind.WifiScan =>
						ActivatorUtilities.CreateInstance<WifiScanWidgetViewModel>(_sp, product!, product!.GetFeature<Features.WifiScanFeature>()),
				WidgetKind.WifiApConfig =>
						ActivatorUtilities.CreateInstance<WifiAccessPointConfigurationWidgetViewModel>(_sp, product!, product!.GetFeature<WifiAccessPointFeature>()),
				WidgetKind.BluetoothScan =>
					ActivatorUtilities.CreateInstance<BluetoothScanWidgetViewModel>(_sp, product!, product!.GetFeature<BluetoothScanFeature>()),
				WidgetKind.BluetoothConfiguration =>
						ActivatorUtilities.CreateInstance<BluetoothConfigurationWidgetViewModel>(_sp, product!, product!.GetFeature<Features.BluetoothFeature>()),
				WidgetKind.BluetoothConnections =>
						ActivatorUtilities.CreateInstance<BluetoothConnectionsWidgetViewModel>(_sp, product!, product!.GetFeature<BluetoothConnectionsFeature>()),
				WidgetKind.BluetoothGattServer =>
						ActivatorUtilities.CreateInstance<BluetoothGattServerWidgetViewModel>(_sp, product!, product!.GetFeature<Features.BluetoothGattServerFeature>()),
				WidgetKind.BluetoothGattClient =>	// the link given, else the product's first one (none after a restart: empty)
						ActivatorUtilities.CreateInstance<BluetoothGattClientWidgetViewModel>(_sp, product!,
							((context as BluetoothConnectionFeature) ?? product!.GetFeature<BluetoothConnectionsFeature>().Connections.FirstOrDefault())?.GattClient
							?? new Features.BluetoothGattClientFeature(product!, new Models.BluetoothConnection())),
				WidgetKind.SocketConnections =>
						ActivatorUtilities.CreateInstance<SocketConnectionsWidgetViewModel>(_sp, product!, product!.GetFeature<Features.SocketConnectionsFeature>()),
				WidgetKind.MqttConnection =>
						ActivatorUtilities.CreateInstance<MqttConnectionWidgetViewModel>(_sp, product!, product!.GetFeature<Features.MqttConnectionFeature>()),
				WidgetKind.UserCommands =>
						ActivatorUtilities.CreateInstance<UserDefinedCommandsWidgetViewModel>(_sp, product!, product!.GetFeature<Features.UserDefinedCommandsFeature>()),
				WidgetKind.AtManual =>
						ActivatorUtilities.CreateInstance<AtCommandBrowserWidgetViewModel>(_sp, product!, product!.GetFeature<Features.AtManualFeature>()),
				WidgetKind.Scripting =>
						ActivatorUtilities.CreateInstance<ScriptingWidgetViewModel>(_sp, product!, new ScriptFeatureViewModel(
							ActivatorUtilities.CreateInstance<Script.ScriptFeature>(_sp, product!.Controller.Scm))),
				_ => throw new NotSupportedException($"Unknown widget kind: {kind}")
			};

			// Saved state overrides position, size and stacking order. A blank saved title keeps
			// the title the view model set for itself, which fits with the mapper storing blank
			// titles as null.
			if(state is not null)
			{
				vm.X = state.X; vm.Y = state.Y;
				vm.Width = state.Width; vm.Height = state.Height;
				vm.ZIndex = state.ZIndex;
				if(!string.IsNullOrWhiteSpace(state.Title))
					vm.Title = state.Title!;
			}

			// Replaces any close action with one that removes this exact instance from the
			// product's widgets.
			if(product is not null)
				vm.RequestClose = () => product.Widgets.Remove(vm);

			return vm;
		}

		public BluetoothGattClientWidgetViewModel CreateGattClient(
			ProductViewModel product, BluetoothConnectionFeature connection)
		{
			// No RequestClose is set here; WidgetLauncher supplies one when it adds the widget to
			// the product.
			return ActivatorUtilities.CreateInstance<BluetoothGattClientWidgetViewModel>(
					_sp, product, connection.GattClient);
		}

		public WidgetBaseViewModel CreateStandalone(WidgetKind kind)
		{
			// DebugLog is the only standalone kind, and it gets a standalone WidgetContext in
			// place of a product.
			WidgetBaseViewModel vm = kind switch
			{
				WidgetKind.DebugLog => ActivatorUtilities.CreateInstance<DebugLogWidgetViewModel>(
					_sp, WidgetContext.ForStandalone(_sp)),
				_ => throw new NotSupportedException($"Stand-alone widget not supported: {kind}")
			};
			return vm;
		}
	}
}
