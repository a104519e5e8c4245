using System;
using scenter2.Enums;

namespace scenter2.Messages;

/// <summary>
/// Message sent when navigation is requested
/// </summary>
public class NavigationMessage : CommunityToolkit.Mvvm.Messaging.Messages.ValueChangedMessage<NavigationRequest>
{
    /// <summary>
    /// The type and parameter are wrapped into a NavigationRequest, exposed through Value.
    /// </summary>
    public NavigationMessage(Type pageType, object? parameter = null)
        : base(new NavigationRequest(pageType, parameter))
    {
    }
}

/// <summary>
/// Message sent to request going back to the previous page
/// </summary>
public sealed class NavigationBackMessage : CommunityToolkit.Mvvm.Messaging.Messages.ValueChangedMessage<object?>
{
    /// <summary>
    /// Carries no value; receiving this message type is itself the request.
    /// </summary>
    public NavigationBackMessage() : base(null)
    {
    }
}

/// <summary>
/// Navigation request details
/// </summary>
public class NavigationRequest
{
    public Type TargetPageType { get; }
    public object? Parameter { get; }

    public NavigationRequest(Type targetPageType, object? parameter)
    {
        TargetPageType = targetPageType;
        Parameter = parameter;
    }
}

/// <summary>
/// Message sent when user wants to open a widget
/// </summary>
public class OpenWidgetMessage
{
    public string WidgetType { get; }

    /// <summary>
    /// WidgetType is a free-form string; nothing here checks it against known widgets.
    /// </summary>
    public OpenWidgetMessage(string widgetType)
    {
        WidgetType = widgetType;
    }
}

/// <summary>
/// Message sent when user wants to switch to a specific tab
/// </summary>
public class SwitchToTabMessage
{
    /// <summary>
    /// Despite the name, this holds a RightSidebarTabs member rather than an int.
    /// </summary>
    public RightSidebarTabs TabIndex { get; }

    public SwitchToTabMessage(RightSidebarTabs tabIndex)
    {
        TabIndex = tabIndex;
    }
}
