/*
 * Host for standalone widgets: it adds and removes them and hands out the next Z value.
 */
namespace scenter2.ViewModels
{
    public interface IWidgetHost
    {
        void AddStandaloneWidget(WidgetBaseViewModel vm);
        void RemoveStandaloneWidget(WidgetBaseViewModel vm);
        int NextZ();
    }
}
