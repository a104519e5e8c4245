/*
 * An observable log row holding a receive-time text and its message.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Helpers
{
    public partial class Line : ObservableObject
    {
        [ObservableProperty] private string receivedAt;
        [ObservableProperty] private string message;
    }
}
