/*
 * Turns each widget view-model into a WidgetShell on the canvas and keeps the two in step.
 * AddWidget picks the inner control by view-model type and places the shell from the view-model's
 * X, Y, size and ZIndex. It also hooks the drag, resize, close and bring-to-front handlers, and
 * later view-model property changes move or resize the shell. Dragging and resizing write new
 * positions and sizes back into the view-model, clamped to the canvas's rendered size.
 * RemoveWidget finds a shell again by its DataContext, so each shell's DataContext must stay the
 * view-model it was built for.
 */
using System;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using scenter2.ViewModels;
using WinRT.Interop;
using scenter2.Views.Widgets;
using System.Collections.Generic;
using Windows.UI.Popups;

namespace scenter2.Views;

public partial class WidgetCanvas
{
    private void AddWidget(WidgetBaseViewModel vm)
    {
        // CreateWidgetFor throws for unmapped view-model types, and this happens before the shell
        // is added to Children, so nothing is left half-attached.
        var widgetContent = CreateWidgetFor(vm);

        var wrapper = new WidgetShell
        {
            InnerContent = widgetContent,
            DataContext = vm
        };

        // A width or height of zero or less falls back to 300 by 200 for the shell only; the
        // view-model keeps its own value.
        wrapper.Width = vm.Width > 0 ? vm.Width : 300;
        wrapper.Height = vm.Height > 0 ? vm.Height : 200;

        Canvas.SetLeft(wrapper, vm.X);
        Canvas.SetTop(wrapper, vm.Y);
        Canvas.SetZIndex(wrapper, vm.ZIndex);

        // The handler is registered with handledEventsToo set to true, so a press anywhere in the
        // shell reaches it even when an inner control already handled the event.
        wrapper.AddHandler(UIElement.PointerPressedEvent, new PointerEventHandler((s, e) => BringToFront(wrapper, vm)), true);

        wrapper.Loaded += (_, __) =>
        {
            wrapper.UpdateLayout();
        };

        // Closing removes the view-model from its product's widget list when it has one, then from
        // ItemsSource; that removal raises a Remove change, which makes OnWidgetsChanged drop the
        // shell.
        vm.RequestClose = () =>
        {
            if (vm is WidgetViewModel wvm)
            {
                wvm.Product?.Widgets.Remove(wvm);
            }
            this.ItemsSource?.Remove(vm);
        };

        vm.PropertyChanged += (_, e) =>
        {
            // Only these five property names are mirrored onto the shell; other property changes
            // are ignored here.
            if (e.PropertyName == nameof(vm.X)) Canvas.SetLeft(wrapper, vm.X);
            else if (e.PropertyName == nameof(vm.Y)) Canvas.SetTop(wrapper, vm.Y);
            else if (e.PropertyName == nameof(vm.Width)) wrapper.Width = vm.Width;
            else if (e.PropertyName == nameof(vm.Height)) wrapper.Height = vm.Height;
            else if (e.PropertyName == nameof(vm.ZIndex)) Canvas.SetZIndex(wrapper, vm.ZIndex);
        };

        EnableDragging(wrapper, vm);
        EnableResizing(wrapper, vm);
        EnableClose(wrapper, vm);

        Children.Add(wrapper);
    }

    private void RemoveWidget(WidgetBaseViewModel vm)
    {
        // DataContext is matched by reference; if no shell matches, nothing happens.
        var widget = this.Children
            .OfType<WidgetShell>()
            .FirstOrDefault(c => c.DataContext == vm);

        if (widget != null)
        {
            this.Children.Remove(widget);
        }
    }

    private void EnableDragging(WidgetShell widget, WidgetBaseViewModel vm)
    {
        var dragHandle = widget.GetDragHandle();
        // The pressed and moved handlers share this value: the pointer's distance from the shell's
        // top-left corner at press time, so the shell keeps its grip point instead of jumping its
        // corner under the pointer.
        var pointerOffset = new Windows.Foundation.Point();

        dragHandle.PointerPressed += (s, e) =>
        {
            BringToFront(widget, vm);
            var pointer = e.GetCurrentPoint(this);
            var left = Canvas.GetLeft(widget);
            var top = Canvas.GetTop(widget);
            // Example: a pointer at (250, 120) over a shell at (200, 100) gives an offset of (50,
            // 20).
            pointerOffset = new Windows.Foundation.Point(pointer.Position.X - left, pointer.Position.Y - top);
            // Capture keeps PointerMoved arriving at the handle even when a fast drag leaves its
            // bounds.
            dragHandle.CapturePointer(e.Pointer);
        };

        dragHandle.PointerMoved += (s, e) =>
        {
            if (!e.Pointer.IsInContact)
            {
                return;
            }

            var pointer = e.GetCurrentPoint(this);
            double newX = pointer.Position.X - pointerOffset.X;
            double newY = pointer.Position.Y - pointerOffset.Y;

            // If the shell is larger than the canvas, the limit is negative and the outer Math.Max
            // pins the position to 0.
            double maxX = this.RenderSize.Width - widget.ActualWidth;
            double maxY = this.RenderSize.Height - widget.ActualHeight;

            // Example: with offset (50, 20), a pointer at (400, 300) proposes (350, 280); on an
            // 800 by 600 canvas with a 300 by 200 shell the limits are 500 and 400, so (350, 280)
            // stands.
            newX = Math.Max(0, Math.Min(maxX, newX));
            newY = Math.Max(0, Math.Min(maxY, newY));

            // Moves under a tenth of a pixel on both axes are skipped; the shell itself moves when
            // the view-model reports X or Y through the handler set up in AddWidget.
            if (Math.Abs(vm.X - newX) > 0.1 || Math.Abs(vm.Y - newY) > 0.1)
            {
                vm.X = newX;
                vm.Y = newY;
            }
        };

        dragHandle.PointerReleased += (s, e) =>
        {
            dragHandle.ReleasePointerCapture(e.Pointer);
        };
    }

    private void EnableResizing(WidgetShell widget, WidgetBaseViewModel vm)
    {
        var handle = widget.GetResizeHandle();

        handle.DragStarted += (s, e) =>
        {
            widget.UpdateLayout();
        };

        handle.DragDelta += (s, e) =>
        {
            // Sizes are held at a minimum of 100 by 80, then capped to the space between the
            // shell's top-left corner and the canvas edge, and the cap wins when that space is
            // smaller. Example: width 300 with a change of -250 gives 100; a shell at left 700 on
            // a 1000-wide canvas is capped at 300.
            double proposedWidth = Math.Max(100, vm.Width + e.HorizontalChange);
            double proposedHeight = Math.Max(80, vm.Height + e.VerticalChange);

            double maxX = this.RenderSize.Width - Canvas.GetLeft(widget);
            double maxY = this.RenderSize.Height - Canvas.GetTop(widget);

            vm.Width = Math.Min(proposedWidth, maxX);
            vm.Height = Math.Min(proposedHeight, maxY);

            // The shell size is also set directly and layout is forced, so the inner content
            // resizes during the drag.
            widget.Width = vm.Width;
            widget.Height = vm.Height;
            widget.InvalidateMeasure();
            widget.InvalidateArrange();
            widget.UpdateLayout();
        };
    }

    private void BringToFront(WidgetShell widget, WidgetBaseViewModel vm)
    {
        // Example: ZIndex values 1, 4 and 2 give 5; a null or empty ItemsSource gives 1.
        int maxZ = ItemsSource?.Count > 0 ? ItemsSource.Max(w => w.ZIndex) : 0;
        vm.ZIndex = maxZ + 1;
        Canvas.SetZIndex(widget, vm.ZIndex);
    }

    private void EnableClose(WidgetShell widget, WidgetBaseViewModel vm)
    {
        widget.GetCloseButton().Click += (s, e) =>
        {
            vm.CloseCommand.Execute(null);
            // The view-model is removed only if it is still in ItemsSource after the command has
            // run.
            if (ItemsSource?.Contains(vm) == true)
            {
                ItemsSource.Remove(vm);
            }
        };
    }

    /// <summary>
    /// Type patterns are tested in order, so a view-model matching more than one case gets the
    /// first control listed.
    /// </summary>
    private UserControl CreateWidgetFor(WidgetBaseViewModel vm) => vm switch
    {
        WifiScanWidgetViewModel wifiScan => new WifiScanWidget(wifiScan),
        WifiAccessPointConfigurationWidgetViewModel accessPointConfig => new WifiAccessPointConfigurationWidget(accessPointConfig),
        BluetoothScanWidgetViewModel bluetoothScan => new BluetoothScanWidget(bluetoothScan),
        BluetoothConnectionsWidgetViewModel bluetoothConnections => new BluetoothConnectionsWidget(bluetoothConnections),
        BluetoothConfigurationWidgetViewModel bluetoothConfiguration => new BluetoothConfigurationWidget(bluetoothConfiguration),
        BluetoothGattClientWidgetViewModel bluetoothGattClient => new BluetoothGattClientWidget(bluetoothGattClient),
        BluetoothGattServerWidgetViewModel bluetoothGattServer => new BluetoothGattServerWidget(bluetoothGattServer),
        SocketConnectionsWidgetViewModel socketConnections => new SocketConnectionsWidget(socketConnections),
        MqttConnectionWidgetViewModel mqttConnection => new MqttConnectionWidget(mqttConnection),
        AtCommandBrowserWidgetViewModel atCommandBrowser => new AtCommandBrowserWidget(atCommandBrowser),
        TerminalWidgetViewModel terminal => new TerminalWidget(terminal),
        UserDefinedCommandsWidgetViewModel userDefinedCommands => new UserDefinedCommandsWidget(userDefinedCommands),
        DebugLogWidgetViewModel debugLog => new DebugLogWidget(debugLog),
        ScriptingWidgetViewModel scripting => new ScriptingWidget(scripting),

        _ => throw new NotSupportedException($"Widget type {vm.GetType().Name} is not supported.")
    };
}
