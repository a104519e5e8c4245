/*
 * Builds the items of the workspace selection page from the manager's workspaces, with a "New
 * workspace" entry always in first place. The list is rebuilt completely whenever the manager's
 * collection changes. Clicking the create entry makes and adds a workspace through the manager;
 * clicking any other entry opens its workspace. Dispose removes the collection handler from the
 * manager.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Services;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace scenter2.ViewModels
{
	public partial class WorkspaceSelectionViewModel : ObservableObject, IDisposable
	{
		public ObservableCollection<WorkspaceSelectionItem> Items { get; } = new();
		private readonly WorkspaceManagerViewModel _mgr;
		private readonly IWorkspaceVmFactory _factory;
		private readonly HelpService _help;

		public WorkspaceSelectionViewModel(
			WorkspaceManagerViewModel mgr,
			IWorkspaceVmFactory factory,
			HelpService help)
		{
			_mgr = mgr;
			_factory = factory;
			_help = help;

			RebuildItems();
			_mgr.Workspaces.CollectionChanged += OnWorkspacesChanged;

			// Help is shown only when no workspaces exist at construction time.
			if (_mgr.Workspaces.Count == 0)
				_help.ShowHelp(HelpContext.WorkspaceSelection_SelectWorkspace);
		}

		private void OnWorkspacesChanged(object? s, NotifyCollectionChangedEventArgs e)
		{
			RebuildItems();
		}

		private void RebuildItems()
		{
			Items.Clear();
			Items.Add(new WorkspaceSelectionItem { Label = "New workspace", IsCreateNew = true });
			foreach (var w in _mgr.Workspaces)
				Items.Add(new WorkspaceSelectionItem { Label = w.Workspace.Label ?? "", WorkspaceVm = w });
		}
		[RelayCommand]
		private void ItemClicked(WorkspaceSelectionItem item)
		{
			if (item.IsCreateNew)
			{
				// AddWorkspace replaces this ID and the empty label with a new ID and the next
				// "Workspace N" label.
				var vm = _mgr.CreateWorkspaceVm(Guid.NewGuid().ToString(), "");
				_mgr.AddWorkspace(vm);
				_mgr.OpenWorkspace(vm);
			}
			else if (item.WorkspaceVm is not null)
				_mgr.OpenWorkspace(item.WorkspaceVm);
		}

		public void Dispose()
		{
			_mgr.Workspaces.CollectionChanged -= OnWorkspacesChanged;
		}
	}
	/// <summary>
	/// An item is either the create-new marker, whose WorkspaceVm is null, or a wrapper around one
	/// existing workspace.
	/// </summary>
	public sealed class WorkspaceSelectionItem
	{
		public string Label { get; init; } = "";
		public bool IsCreateNew { get; init; }
		public WorkspaceViewModel? WorkspaceVm { get; init; }
	}
}
