/*
 * Observable view model with no properties, commands or state.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.ViewModels;

public class DetailsTabViewModel : ObservableObject {
    public DetailsTabViewModel() {
    }
}
