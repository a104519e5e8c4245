/*
 * Owns the workspace list and the selected workspace, and saves both through a debounced saver.
 * Changes to the collection, to the selection, or to any workspace (through the RequestSave
 * callback handed to the factories) bump the saver. The saver was created with a 300 ms delay and
 * writes a snapshot built by WorkspaceMapper. InitializeAsync should run first: it either creates
 * and saves a single seed workspace or restores the stored ones. Navigation happens by sending a
 * NavigationMessage through App.Messenger.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using scenter2.Models.Persistence;
using scenter2.Pages;
using scenter2.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using scenter2.Messages;
using IDisposable = System.IDisposable;

namespace scenter2.ViewModels;

public partial class WorkspaceManagerViewModel : ObservableObject
{
	private readonly HelpService _helpService;
	private readonly IMessenger _messenger;
	private readonly IWorkspaceStorage _storage;
	private readonly IWorkspaceVmFactory _workspaceFactory;
	private readonly IProductVmFactory _productFactory;
	private readonly IWidgetVmFactory _widgetFactory;
	private readonly DebouncedSaver _autosave;
	public ObservableCollection<WorkspaceViewModel> Workspaces { get; } = new();

	[ObservableProperty]
	public partial WorkspaceViewModel? SelectedWorkspace { get; set; }

	partial void OnSelectedWorkspaceChanged(WorkspaceViewModel? oldValue, WorkspaceViewModel? newValue) => RequestSave();

	/// <summary>
	/// This is a nesting counter, so saves stay suppressed until the outermost SuppressAutosave
	/// scope is disposed.
	/// </summary>
	private int _suppressSaves;
	public IDisposable SuppressAutosave()
	{
		return new Scope(() => _suppressSaves++, () => _suppressSaves--);
	}
	private void RequestSave()
	{
		if (_suppressSaves > 0) return;   // inside a suppress scope
		_autosave.Bump();                 // saver will decide when/if to persist
	}

	public WorkspaceManagerViewModel(HelpService helpService, IMessenger messenger, IWorkspaceStorage storage, IWorkspaceVmFactory workspaceFactory, IProductVmFactory productFactory, IWidgetVmFactory widgetFactory)
	{
		_helpService = helpService;
		_messenger = messenger;
		_storage = storage;
		_workspaceFactory = workspaceFactory;
		_productFactory = productFactory;
		_widgetFactory = widgetFactory;

		Workspaces.CollectionChanged += OnWorkspacesChanged;

		_autosave = new DebouncedSaver(ct => SaveSnapshotAsync(ct), milliseconds: 300);
	}

	public async Task InitializeAsync()
	{
		var file = await _storage.LoadAsync();
		// A missing file and a file with no workspaces are both treated as a first run.
		if (file is null || file.Workspaces.Count == 0)
		{
			var w = _workspaceFactory.Create(Guid.NewGuid().ToString(), "Workspace 1", RequestSave);
			Workspaces.Add(w);
			SelectedWorkspace = w;
			await SaveSnapshotAsync();        // persist only the seed
			return;
		}

		// Each add and the selection change below call RequestSave. During loading they run inside
		// the saver's own Suppress scope, not under the _suppressSaves counter.
		using (_autosave.Suppress())
		{
			foreach (var vm in WorkspaceMapper.ToViewModels(file, _workspaceFactory, _productFactory, _widgetFactory, RequestSave))
				Workspaces.Add(vm);

			// If the stored selected ID matches no workspace, the first workspace is selected
			// instead.
			SelectedWorkspace = Workspaces.FirstOrDefault(w => w.Workspace.Id == file.SelectedWorkspaceId)
							 ?? Workspaces.FirstOrDefault();
		}
	}


	private void OnWorkspacesChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		RequestSave();
	}

	private Task SaveSnapshotAsync(CancellationToken ct = default)
	{
		var file = WorkspaceMapper.ToDto(Workspaces, SelectedWorkspace);
		return _storage.SaveAsync(file, ct);
	}

	public async Task CleanupOnExit()
	{
		// Any pending debounced save is flushed before the workspaces clean up, so the last
		// snapshot is written.
		await _autosave.FlushAsync();
		foreach (var w in Workspaces)
			await w.CleanupOnExit();
	}

	public WorkspaceViewModel CreateWorkspaceVm(string id, string label)
	{
		return _workspaceFactory.Create(id, label, RequestSave);
	}
	public void AddWorkspace(WorkspaceViewModel vm)
	{
		vm.Workspace.Id = Guid.NewGuid().ToString();
		// The new label is one more than the highest "Workspace N" label, with the prefix compared
		// case-insensitively. For example, "Workspace 1", "workspace 3" and "Notes" give
		// "Workspace 4". Gaps are not reused, and labels with a suffix that is not a number are
		// ignored.
		int maxWsNumber = 0;
		foreach (var w in Workspaces)
		{
			if (w.Workspace.Label is not null &&
				w.Workspace.Label.StartsWith("Workspace ", StringComparison.OrdinalIgnoreCase) &&
				int.TryParse(w.Workspace.Label.Substring("Workspace ".Length), out int num))
				if (num > maxWsNumber) maxWsNumber = num;
		}
		vm.Workspace.Label = $"Workspace {maxWsNumber + 1}";

		Workspaces.Add(vm);
		OpenWorkspace(vm);
	}

	public void OpenWorkspace(WorkspaceViewModel? vm = null)
	{
		// Given a view model, it is selected and opened. Without one, the current selection is
		// reopened, or the selection page is shown when nothing is selected.
		if (vm is not null)
		{
			SelectedWorkspace = vm;
			if (SelectedWorkspace.Products.Count == 0)
				_helpService.ShowHelp(HelpContext.Workspace_NoProduct);

			App.Messenger.Send(
				new NavigationMessage(typeof(Pages.WorkspacePage), vm));
			return;
		}
		else if (SelectedWorkspace is not null)
		{
			App.Messenger.Send(
			new NavigationMessage(typeof(Pages.WorkspacePage), SelectedWorkspace));
		}
		else
			App.Messenger.Send(
				new NavigationMessage(typeof(Pages.WorkspaceSelectionPage), null));
	}

	public void DeleteWorkspace(WorkspaceViewModel vm)
	{
		Workspaces.Remove(vm);
		// After removal, the first remaining workspace becomes selected. When none remain,
		// navigation goes to the selection page.
		SelectedWorkspace = Workspaces.FirstOrDefault();
		if (SelectedWorkspace is null)
		{
			App.Messenger.Send(
				new NavigationMessage(typeof(Pages.WorkspaceSelectionPage), vm));
		}
		else
			App.Messenger.Send(
				new NavigationMessage(typeof(Pages.WorkspacePage), SelectedWorkspace));
	}

	/// <summary>
	/// The begin action runs at construction and the end action runs on Dispose, so a using block
	/// brackets the counter change.
	/// </summary>
	private sealed class Scope : IDisposable
	{
		private readonly Action _end;

		public Scope(Action begin, Action end)
		{
			begin();
			_end = end;
		}

		public void Dispose()
		{
			_end();
		}
	}
}
