/*
 * Builds a workspace view model by wrapping an id and label in a Workspace model, with the service
 * provider supplying the view model's other constructor dependencies.
 */
using Microsoft.Extensions.DependencyInjection; // for ActivatorUtilities
using scenter2.Features;
using scenter2.ViewModels;

namespace scenter2.Services
{
	public sealed class WorkspaceVmFactory : IWorkspaceVmFactory
	{
		private readonly IServiceProvider _sp;
		public WorkspaceVmFactory(IServiceProvider sp) => _sp = sp;

		public WorkspaceViewModel Create(string id, string label, Action requestSave)
		{
			var model = new Models.Workspace { Id = id, Label = label };
			return ActivatorUtilities.CreateInstance<WorkspaceViewModel>(_sp, model, requestSave);
		}
	}
}
