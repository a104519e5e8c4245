/*
 * Converts the live workspace, product and widget view models to the versioned persistence DTOs
 * and back. ToDto walks the tree from the top down, copying connection settings, widget geometry
 * and user commands. ToViewModels rebuilds the tree through the supplied factories. It gives every
 * workspace, product and user-command feature the same requestSave callback and restores each
 * widget from its saved state.
 */
using scenter2.Enums;
using scenter2.Features;
using scenter2.Models;
using scenter2.Models.Persistence;
using scenter2.ViewModels;

namespace scenter2.Services
{
	public static class WorkspaceMapper
	{
		// VM → DTO
		public static WorkspacesFileV1 ToDto(IEnumerable<WorkspaceViewModel> workspaces, WorkspaceViewModel? selected)
		{
			// The file version is fixed at 1. A null selection becomes a null id, a null label
			// becomes an empty string, and each widget kind is stored as its integer enum value.
			return new WorkspacesFileV1
			{
				Version = 1,
				SelectedWorkspaceId = selected?.Workspace.Id,

				Workspaces = [.. workspaces.Select(w => new WorkspaceDto
				{
					Id = w.Workspace.Id,
					Label = w.Workspace.Label ?? "",

					Products = [.. w.Products.Select(p => new ProductDto
					{
						Id = p.Id,
						LabeledName = p.LabeledName,

						Name = p.Name,
						GithubProductName = p.GithubProductName,
						PortName = p.PortName,
						BaudRate = p.BaudRate,
						DataBits = p.DataBits,
						Parity = p.Parity,
						StopBits = p.StopBits,
						FlowControl = p.FlowControl,
						SerialInfo = p.SerialInfo,
						Capabilities = p.Capabilities,

						Widgets = [.. p.Widgets.Select(wg => new WidgetDto
						{
							Kind = (int)wg.Kind,
							X = wg.X,
							Y = wg.Y,
							Width = wg.Width,
							Height = wg.Height,
							ZIndex = wg.ZIndex,
							Title = string.IsNullOrWhiteSpace(wg.Title) ? null : wg.Title
						})],

						UserCommands = MapUserCommandsOut(p)
					})]
				})]
			};
		}

		/// <summary>
		/// Returns null when the product has no user-command feature, so the saved JSON leaves the
		/// entry out, because WorkspaceStorage skips nulls when writing.
		/// </summary>
		private static List<UserCommandDto>? MapUserCommandsOut(ProductViewModel pvm)
		{
			var feat = GetUserCommandsFeature(pvm);
			if (feat is null)
				return null;

			return feat.Commands
				.Select(c => new UserCommandDto
				{
					Name = c.Name,
					Command = c.Command,
					Description = c.Description,
					IsEnabled = c.IsEnabled
				})
				.ToList();
		}

		// DTO → VM
		// NOTE: Takes factories so we can construct Workspaces/Products/Widgets
		public static List<WorkspaceViewModel> ToViewModels(
				WorkspacesFileV1 file,
				IWorkspaceVmFactory wFactory,
				IProductVmFactory pFactory,
				IWidgetVmFactory widgetFactory,
				Action requestSave)
		{
			var result = new List<WorkspaceViewModel>();

			foreach (var wd in file.Workspaces)
			{
				var wvm = wFactory.Create(wd.Id, wd.Label, requestSave);

				foreach (var pd in wd.Products ?? Enumerable.Empty<ProductDto>())
				{
					var pvm = pFactory.Create(
							id: pd.Id,
							labeledName: pd.LabeledName,
							deviceName: pd.Name,
							githubProductName: pd.GithubProductName,
							portName: pd.PortName,
							baudRate: pd.BaudRate,
							dataBits: pd.DataBits,
							parity: pd.Parity,
							stopBits: pd.StopBits,
							flowControl: pd.FlowControl,
							serialInfo: pd.SerialInfo,
							capabilities: pd.Capabilities,
							requestSave: requestSave);

					wvm.Products.Add(pvm);
					// WidgetLauncher's NextZ reads this link to stack new widgets across the whole
					// workspace.
					pvm.OwnerWorkspace = wvm;

					// --- User Commands (factory ensured the feature) ---
					var feat = GetOrThrowUserCommandsFeature(pvm);

					// wire autosave
					feat.AttachAutosave(requestSave, flushPending: true);

					// Entries that are null or have a blank command are dropped, and missing names
					// and descriptions become empty strings.
					var list = (pd.UserCommands ?? [])
						.Where(c => !string.IsNullOrWhiteSpace(c?.Command))
						.Select(c => new UserDefinedCommand(
								name: c?.Name ?? "",
								command: c?.Command ?? "",
								description: c?.Description ?? "",
								isEnabled: c?.IsEnabled ?? true))
						.ToList();

					// IMPORTANT: do NOT go through add-path validation here
					feat.Replace(list);
					// --- end User Commands ---

					// widgets
					foreach (var wdto in pd.Widgets ?? Enumerable.Empty<WidgetDto>())
					{
						// The stored integer is cast without a range check. A value with no arm in
						// WidgetVmFactory.Create makes it throw NotSupportedException, and that
						// ends the whole load.
						var kind = (WidgetKind)wdto.Kind;

						var widget = widgetFactory.Create(kind, pvm, wdto);

						pvm.Widgets.Add(widget);
					}
				}

				result.Add(wvm);
			}

			return result;
		}

		private static UserDefinedCommandsFeature? GetUserCommandsFeature(ProductViewModel pvm)
			=> pvm.GetFeature<UserDefinedCommandsFeature>();

		/// <summary>
		/// Loading relies on the product factory having attached this feature, so its absence is
		/// treated as a broken invariant and throws.
		/// </summary>
		private static UserDefinedCommandsFeature GetOrThrowUserCommandsFeature(ProductViewModel pvm)
		{
			var feat = GetUserCommandsFeature(pvm);
			if (feat is null)
				throw new InvalidOperationException("UserDefinedCommandsFeature is not available on ProductViewModel.");
			return feat;
		}
	}
}
