/*
 * Exposes the injected HelpService to the help tab. ReloadContent accepts a workspace but does
 * nothing with it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Services;

namespace scenter2.ViewModels;

public partial class HelpTabViewModel : ObservableObject {
    public HelpService Help { get; }

    public HelpTabViewModel(HelpService help) {
        Help = help;
    }

    public void ReloadContent(WorkspaceViewModel workspace) {
        //not used
    }
}
