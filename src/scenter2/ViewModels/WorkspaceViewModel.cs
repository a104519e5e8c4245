/*
 * Represents one workspace: its products, the current selection, and a single VisibleWidgets
 * collection that gathers every product's widgets together with standalone widgets. Each product
 * added to Products is hooked: its property changes and its Widgets collection are watched, so
 * widget additions, removals and resets are mirrored into VisibleWidgets. Removing a product
 * unhooks it and drops its widgets. Changes to VisibleWidgets are queued on the dispatcher, while
 * save requests go straight to the requestSave callback whenever the product list or a persisted
 * product setting changes. Dispose detaches every hook.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Features;
using scenter2.Models;
using scenter2.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace scenter2.ViewModels
{
    public partial class WorkspaceViewModel : ObservableObject, IWidgetHost, IDisposable
    {
        public string Icon { get; set; }
        public ObservableCollection<ProductViewModel> Products { get; private set; } = new();

        public ObservableCollection<WidgetBaseViewModel> VisibleWidgets { get; } =
            new ObservableCollection<WidgetBaseViewModel>();

        /// <summary>
        /// Keeps the exact delegate subscribed to each product's Widgets.CollectionChanged. The
        /// lambda captures the product, so only this stored instance can later be unsubscribed.
        /// </summary>
        private readonly Dictionary<ProductViewModel, System.Collections.Specialized.NotifyCollectionChangedEventHandler>
            _productWidgetHandlers = new();


        public WorkspaceViewModel(
            Workspace workspace,
            IProductVmFactory productFactory,
            Action requestSave,
            HelpService helpService,
            IDispatcherService dispatcher)
        {
            Workspace = workspace;
            _productFactory = productFactory;
            _requestSave = requestSave;
            _helpService = helpService;
            _dispatcher = dispatcher;

            Products.CollectionChanged += OnProductsCollectionChanged;
            // 关键：把当前已有的产品都挂上钩子
            foreach (var p in Products)
                HookProduct(p);
        }

        public Workspace Workspace { get; }
        private readonly HelpService _helpService;
        private readonly IDispatcherService _dispatcher;
        private readonly IProductVmFactory _productFactory;
        private readonly Action _requestSave;

        private ProductViewModel? _selectedProduct;

        /// <summary>
        /// Setting a different value raises change notifications for this property and the derived
        /// HasSelection. It then sets IsSelected on every product, so that only the selected one is
        /// marked, or none when the value is null.
        /// </summary>
        public ProductViewModel? SelectedProduct
        {
            get => _selectedProduct;
            set
            {
                if (_selectedProduct != value)
                {
                    _selectedProduct = value;
                    OnPropertyChanged(nameof(SelectedProduct));
                    OnPropertyChanged(nameof(HasSelection));


                    foreach (var p in Products)
                        p.IsSelected = ReferenceEquals(p, value);
                }
            }
        }

        /// <summary>
        /// Places a new widget above all visible ones; for example, Z values 0, 3 and 1 give 4. An
        /// empty workspace starts at 0.
        /// </summary>
        public int NextZ()
        {
            if (VisibleWidgets.Count == 0) return 0;
            return VisibleWidgets.Max(w => w.ZIndex) + 1;
        }

        public bool HasSelection => SelectedProduct is not null;

        /// <summary>
        /// Hooks added products and unhooks removed ones (a Replace does both), then requests a
        /// save for every change to the list.
        /// </summary>
        private void OnProductsCollectionChanged(object? s,
                                                 System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems is not null)
                foreach (ProductViewModel p in e.NewItems)
                    HookProduct(p);

            if (e.OldItems is not null)
                foreach (ProductViewModel p in e.OldItems)
                    UnhookProduct(p);

            _requestSave();
        }

        public void AddStandaloneWidget(WidgetBaseViewModel vm)
        {
            // 任何入口（菜单/右键/拖拽）都经过这里，确保在 UI 线程
            _dispatcher.Enqueue(() =>
            {
                // NextZ runs inside the queued action, so it sees the widgets as they are when the
                // action runs. RequestClose is assigned only if the widget has none, which keeps
                // any close behaviour the caller already set.
                vm.ZIndex = NextZ();
                // 关闭时自动移除
                vm.RequestClose ??= () => VisibleWidgets.Remove(vm);
                VisibleWidgets.Add(vm);
            });
        }

        public void RemoveStandaloneWidget(WidgetBaseViewModel vm)
        {
            _dispatcher.Enqueue(() =>
            {
                if (VisibleWidgets.Contains(vm))
                    VisibleWidgets.Remove(vm);
            });
        }

        /// <summary>
        /// Products whose PropertyChanged is subscribed. HashSet.Add and Remove report whether the
        /// set changed, which limits subscribing and unsubscribing to once per product.
        /// </summary>
        private readonly HashSet<ProductViewModel> _tracked = new();

        private void HookProduct(ProductViewModel p)
        {
            // 1) 只订阅一次产品的 PropertyChanged
            if (_tracked.Add(p))
            {
                p.PropertyChanged += OnProductPropertyChanged;
            }

            // Each time the product is hooked, all of its current widgets are queued for display.
            foreach (var w in p.Widgets)
            {
                // 简单防重（同一 VM 不会重复出现）
                _dispatcher.Enqueue(() =>
                {
                    if (!VisibleWidgets.Contains(w))
                        VisibleWidgets.Add(w);
                });
            }

            // 2) 只绑定一次“Widgets 集合变化”的处理函数
            if (_productWidgetHandlers.ContainsKey(p)) return;

            var handler = new
                System.Collections.Specialized.NotifyCollectionChangedEventHandler((_, args) =>
                    OnProductWidgetsChanged(p, args));

            _productWidgetHandlers[p] = handler;
            p.Widgets.CollectionChanged += handler;
        }

        private void UnhookProduct(ProductViewModel p)
        {
            // 1) 取消产品 PropertyChanged
            if (_tracked.Remove(p))
            {
                p.PropertyChanged -= OnProductPropertyChanged;
            }

            // 2) 取消集合变化处理 + 移除该产品的 Widgets
            if (_productWidgetHandlers.Remove(p, out var handler))
            {
                p.Widgets.CollectionChanged -= handler;
            }

            // Walks backwards so that RemoveAt does not shift entries not yet visited. Only
            // WidgetViewModel entries owned by this product are removed; standalone widgets stay.
            _dispatcher.Enqueue(() =>
            {
                for (int i = VisibleWidgets.Count - 1; i >= 0; i--)
                {
                    if (VisibleWidgets[i] is WidgetViewModel vm && ReferenceEquals(vm.Product, p))
                        VisibleWidgets.RemoveAt(i);
                }
            });
        }

        /// <summary>
        /// Every item in NewItems and OldItems must be a WidgetViewModel, because the loops below
        /// cast each one.
        /// </summary>
        private void OnProductWidgetsChanged(ProductViewModel p,
                                             System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            _dispatcher.Enqueue(() =>
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add &&
                    e.NewItems is not null)
                {
                    foreach (WidgetViewModel vm in e.NewItems)
                    {
                        if (!VisibleWidgets.Contains(vm))
                            VisibleWidgets.Add(vm);
                    }
                }
                else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove &&
                         e.OldItems is not null)
                {
                    foreach (WidgetViewModel vm in e.OldItems)
                        VisibleWidgets.Remove(vm);
                }
                else
                {
                    // Any other action (Replace, Move, Reset) rebuilds this product's share. Its
                    // widgets are removed, and p.Widgets, as it stands when the queued action
                    // runs, is appended to the end of VisibleWidgets.
                    for (int i = VisibleWidgets.Count - 1; i >= 0; i--)
                    {
                        if (VisibleWidgets[i] is WidgetViewModel vm && ReferenceEquals(vm.Product, p))
                            VisibleWidgets.RemoveAt(i);
                    }

                    foreach (var w in p.Widgets)
                        VisibleWidgets.Add(w);
                }
            });
        }

        /// <summary>
        /// Only these connection and identity settings trigger a save. Other notifications, such as
        /// IsSelected being set by SelectedProduct, do not.
        /// </summary>
        private void OnProductPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName is nameof(ProductViewModel.LabeledName)
                or nameof(ProductViewModel.FlowControl)
                or nameof(ProductViewModel.PortName)
                or nameof(ProductViewModel.BaudRate)
                or nameof(ProductViewModel.DataBits)
                or nameof(ProductViewModel.StopBits)
                or nameof(ProductViewModel.Parity)
                or nameof(ProductViewModel.SerialInfo)
                or nameof(ProductViewModel.Capabilities))
                _requestSave();
        }

        public ProductViewModel AddProduct(string labeledName, string deviceName, string portName, int baudRate,
                                           int dataBits, int parity, int stopBits, bool flowControl,
                                           string serialInfo, ProductCapabilities capabilities)
        {
            // deviceName must not be null. It is checked for two part strings, and a name
            // containing neither gets the same value as the first branch.
            string pn;
            if (deviceName.Contains("NORA-B26"))
                pn = "NORA-B26";
            else if (deviceName.Contains("NORA-W36"))
                pn = "NORA-W36";
            else
                pn = "NORA-B26";


            // Each product gets a fresh GUID string as its id.
            var productVm = _productFactory.Create(Guid.NewGuid().ToString(), labeledName,
                                                   deviceName, pn,
                                                   portName, baudRate, dataBits, parity,
                                                   stopBits, flowControl,
                                                   serialInfo, capabilities, _requestSave);

            var userDefinedCommands = productVm.GetFeature<UserDefinedCommandsFeature>();
            // Autosave is attached before the product enters Products. Products.Add then hooks the
            // product and requests a save; OwnerWorkspace is set only afterwards, so handlers run
            // during Add see it unset.
            userDefinedCommands.AttachAutosave(_requestSave, flushPending: true);
            Products.Add(productVm);
            productVm.OwnerWorkspace = this;

            return productVm;
        }

        /// <summary>
        /// A null argument does nothing. The controller is closed and awaited before the product is
        /// removed, and the selection then moves to the first remaining product, or to null when
        /// none remain.
        /// </summary>
        public async Task RemoveProduct(ProductViewModel productVm)
        {
            if (productVm is not null)
            {
                await productVm.Controller.CloseAsync();
                Products.Remove(productVm);

                // 删除后做一次选择兜底（可选）
                SelectedProduct = Products.FirstOrDefault();
            }
        }

        /// <summary>
        /// With no argument, every product is cleaned up one after another, each awaited before the
        /// next starts. With an argument, only that product is cleaned up.
        /// </summary>
        public async Task CleanupOnExit(ProductViewModel? productViewModel=null)
        {
            if (productViewModel is not null)
            {
                 await productViewModel.CleanupOnExit();
            }
            else
            {
                foreach (var productVm in Products)
                {
                    await productVm.CleanupOnExit();
                }
            }
        }

        /// <summary>
        /// Resolves the workspace manager from App.Services. A workspace whose Id is the empty
        /// string goes to AddWorkspace; any other goes to OpenWorkspace.
        /// </summary>
        [RelayCommand]
        public void OpenWorkspace(WorkspaceViewModel vm)
        {
            var wm = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
            if (vm.Workspace.Id == "")
                wm.AddWorkspace(vm);
            else
                wm.OpenWorkspace(vm);
        }


        public void Dispose()
        {
            Products.CollectionChanged -= OnProductsCollectionChanged;
            // ToArray snapshots the entries first, because UnhookProduct removes entries from
            // _productWidgetHandlers, and changing a dictionary while enumerating it throws.
            foreach (var kv in _productWidgetHandlers.ToArray())
                UnhookProduct(kv.Key);
        }
    }
}
