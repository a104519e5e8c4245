#pragma warning disable 1591

namespace scenter.s_center2_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private Microsoft.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            global::Microsoft.UI.Xaml.Markup.XamlMember xamlMember = null;
            switch (longMemberName)
            {
            case @"Microsoft.UI.Xaml.Controls.XamlControlsResources.UseCompactResources":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.XamlControlsResources"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "UseCompactResources", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_0_XamlControlsResources_UseCompactResources;
                xamlMember.Setter = set_0_XamlControlsResources_UseCompactResources;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.WebView2.CanGoBack":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.WebView2"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanGoBack", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_1_WebView2_CanGoBack;
                xamlMember.Setter = set_1_WebView2_CanGoBack;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.WebView2.CanGoForward":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.WebView2"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanGoForward", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_2_WebView2_CanGoForward;
                xamlMember.Setter = set_2_WebView2_CanGoForward;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.WebView2.CoreWebView2":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.WebView2"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CoreWebView2", "Microsoft.Web.WebView2.Core.CoreWebView2");
                xamlMember.Getter = get_3_WebView2_CoreWebView2;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.WebView2.DefaultBackgroundColor":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.WebView2"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "DefaultBackgroundColor", "Windows.UI.Color");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_4_WebView2_DefaultBackgroundColor;
                xamlMember.Setter = set_4_WebView2_DefaultBackgroundColor;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.WebView2.Source":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.WebView2"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Source", "System.Uri");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_5_WebView2_Source;
                xamlMember.Setter = set_5_WebView2_Source;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsBackButtonVisible":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsBackButtonVisible", "Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_6_NavigationView_IsBackButtonVisible;
                xamlMember.Setter = set_6_NavigationView_IsBackButtonVisible;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.PaneDisplayMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PaneDisplayMode", "Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_7_NavigationView_PaneDisplayMode;
                xamlMember.Setter = set_7_NavigationView_PaneDisplayMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.AlwaysShowHeader":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AlwaysShowHeader", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_8_NavigationView_AlwaysShowHeader;
                xamlMember.Setter = set_8_NavigationView_AlwaysShowHeader;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.AutoSuggestBox":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AutoSuggestBox", "Microsoft.UI.Xaml.Controls.AutoSuggestBox");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_9_NavigationView_AutoSuggestBox;
                xamlMember.Setter = set_9_NavigationView_AutoSuggestBox;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.CompactModeThresholdWidth":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CompactModeThresholdWidth", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_10_NavigationView_CompactModeThresholdWidth;
                xamlMember.Setter = set_10_NavigationView_CompactModeThresholdWidth;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.CompactPaneLength":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CompactPaneLength", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_11_NavigationView_CompactPaneLength;
                xamlMember.Setter = set_11_NavigationView_CompactPaneLength;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.ContentOverlay":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ContentOverlay", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_12_NavigationView_ContentOverlay;
                xamlMember.Setter = set_12_NavigationView_ContentOverlay;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.DisplayMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "DisplayMode", "Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_13_NavigationView_DisplayMode;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.ExpandedModeThresholdWidth":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ExpandedModeThresholdWidth", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_14_NavigationView_ExpandedModeThresholdWidth;
                xamlMember.Setter = set_14_NavigationView_ExpandedModeThresholdWidth;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.FooterMenuItems":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "FooterMenuItems", "System.Collections.Generic.IList`1<Object>");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_15_NavigationView_FooterMenuItems;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.FooterMenuItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "FooterMenuItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_16_NavigationView_FooterMenuItemsSource;
                xamlMember.Setter = set_16_NavigationView_FooterMenuItemsSource;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.Header":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Header", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_17_NavigationView_Header;
                xamlMember.Setter = set_17_NavigationView_Header;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.HeaderTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_18_NavigationView_HeaderTemplate;
                xamlMember.Setter = set_18_NavigationView_HeaderTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsBackEnabled":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsBackEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_19_NavigationView_IsBackEnabled;
                xamlMember.Setter = set_19_NavigationView_IsBackEnabled;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsPaneOpen":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsPaneOpen", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_20_NavigationView_IsPaneOpen;
                xamlMember.Setter = set_20_NavigationView_IsPaneOpen;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsPaneToggleButtonVisible":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsPaneToggleButtonVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_21_NavigationView_IsPaneToggleButtonVisible;
                xamlMember.Setter = set_21_NavigationView_IsPaneToggleButtonVisible;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsPaneVisible":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsPaneVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_22_NavigationView_IsPaneVisible;
                xamlMember.Setter = set_22_NavigationView_IsPaneVisible;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsSettingsVisible":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsSettingsVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_23_NavigationView_IsSettingsVisible;
                xamlMember.Setter = set_23_NavigationView_IsSettingsVisible;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.IsTitleBarAutoPaddingEnabled":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsTitleBarAutoPaddingEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_24_NavigationView_IsTitleBarAutoPaddingEnabled;
                xamlMember.Setter = set_24_NavigationView_IsTitleBarAutoPaddingEnabled;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.MenuItemContainerStyle":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItemContainerStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_25_NavigationView_MenuItemContainerStyle;
                xamlMember.Setter = set_25_NavigationView_MenuItemContainerStyle;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.MenuItemContainerStyleSelector":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItemContainerStyleSelector", "Microsoft.UI.Xaml.Controls.StyleSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_26_NavigationView_MenuItemContainerStyleSelector;
                xamlMember.Setter = set_26_NavigationView_MenuItemContainerStyleSelector;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.MenuItemTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItemTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_27_NavigationView_MenuItemTemplate;
                xamlMember.Setter = set_27_NavigationView_MenuItemTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.MenuItemTemplateSelector":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItemTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_28_NavigationView_MenuItemTemplateSelector;
                xamlMember.Setter = set_28_NavigationView_MenuItemTemplateSelector;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.MenuItems":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItems", "System.Collections.Generic.IList`1<Object>");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_29_NavigationView_MenuItems;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.MenuItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_30_NavigationView_MenuItemsSource;
                xamlMember.Setter = set_30_NavigationView_MenuItemsSource;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.OpenPaneLength":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "OpenPaneLength", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_31_NavigationView_OpenPaneLength;
                xamlMember.Setter = set_31_NavigationView_OpenPaneLength;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.OverflowLabelMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "OverflowLabelMode", "Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_32_NavigationView_OverflowLabelMode;
                xamlMember.Setter = set_32_NavigationView_OverflowLabelMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.PaneCustomContent":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PaneCustomContent", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_33_NavigationView_PaneCustomContent;
                xamlMember.Setter = set_33_NavigationView_PaneCustomContent;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.PaneFooter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PaneFooter", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_34_NavigationView_PaneFooter;
                xamlMember.Setter = set_34_NavigationView_PaneFooter;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.PaneHeader":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PaneHeader", "Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_35_NavigationView_PaneHeader;
                xamlMember.Setter = set_35_NavigationView_PaneHeader;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.PaneTitle":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PaneTitle", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_36_NavigationView_PaneTitle;
                xamlMember.Setter = set_36_NavigationView_PaneTitle;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.PaneToggleButtonStyle":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PaneToggleButtonStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_37_NavigationView_PaneToggleButtonStyle;
                xamlMember.Setter = set_37_NavigationView_PaneToggleButtonStyle;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.SelectedItem":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_38_NavigationView_SelectedItem;
                xamlMember.Setter = set_38_NavigationView_SelectedItem;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.SelectionFollowsFocus":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectionFollowsFocus", "Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_39_NavigationView_SelectionFollowsFocus;
                xamlMember.Setter = set_39_NavigationView_SelectionFollowsFocus;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.SettingsItem":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SettingsItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_40_NavigationView_SettingsItem;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.ShoulderNavigationEnabled":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ShoulderNavigationEnabled", "Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_41_NavigationView_ShoulderNavigationEnabled;
                xamlMember.Setter = set_41_NavigationView_ShoulderNavigationEnabled;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NavigationView.TemplateSettings":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NavigationView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_42_NavigationView_TemplateSettings;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Views.WidgetCanvas.ItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.WidgetCanvas"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemsSource", "System.Collections.ObjectModel.ObservableCollection`1<scenter2.ViewModels.WidgetBaseViewModel>");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_43_WidgetCanvas_ItemsSource;
                xamlMember.Setter = set_43_WidgetCanvas_ItemsSource;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.Kind":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Kind", "scenter2.Enums.WidgetKind");
                xamlMember.Getter = get_44_WidgetBaseViewModel_Kind;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.Id":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Id", "String");
                xamlMember.Getter = get_45_WidgetBaseViewModel_Id;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.StatusText":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "StatusText", "String");
                xamlMember.Getter = get_46_WidgetBaseViewModel_StatusText;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.ProductColor":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ProductColor", "Microsoft.UI.Xaml.Media.SolidColorBrush");
                xamlMember.Getter = get_47_WidgetBaseViewModel_ProductColor;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.WidgetLabel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "WidgetLabel", "String");
                xamlMember.Getter = get_48_WidgetBaseViewModel_WidgetLabel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.RequestClose":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "RequestClose", "System.Action");
                xamlMember.Getter = get_49_WidgetBaseViewModel_RequestClose;
                xamlMember.Setter = set_49_WidgetBaseViewModel_RequestClose;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.X":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "X", "Double");
                xamlMember.Getter = get_50_WidgetBaseViewModel_X;
                xamlMember.Setter = set_50_WidgetBaseViewModel_X;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.Y":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Y", "Double");
                xamlMember.Getter = get_51_WidgetBaseViewModel_Y;
                xamlMember.Setter = set_51_WidgetBaseViewModel_Y;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.Width":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Width", "Double");
                xamlMember.Getter = get_52_WidgetBaseViewModel_Width;
                xamlMember.Setter = set_52_WidgetBaseViewModel_Width;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.Height":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Height", "Double");
                xamlMember.Getter = get_53_WidgetBaseViewModel_Height;
                xamlMember.Setter = set_53_WidgetBaseViewModel_Height;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.Title":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Title", "String");
                xamlMember.Getter = get_54_WidgetBaseViewModel_Title;
                xamlMember.Setter = set_54_WidgetBaseViewModel_Title;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.ZIndex":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ZIndex", "Int32");
                xamlMember.Getter = get_55_WidgetBaseViewModel_ZIndex;
                xamlMember.Setter = set_55_WidgetBaseViewModel_ZIndex;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.IsOpen":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsOpen", "Boolean");
                xamlMember.Getter = get_56_WidgetBaseViewModel_IsOpen;
                xamlMember.Setter = set_56_WidgetBaseViewModel_IsOpen;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.IsStatusActive":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsStatusActive", "Boolean");
                xamlMember.Getter = get_57_WidgetBaseViewModel_IsStatusActive;
                xamlMember.Setter = set_57_WidgetBaseViewModel_IsStatusActive;
            }
            break;
            case @"scenter2.ViewModels.WidgetBaseViewModel.CloseCommand":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.ViewModels.WidgetBaseViewModel"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CloseCommand", "CommunityToolkit.Mvvm.Input.IRelayCommand");
                xamlMember.Getter = get_58_WidgetBaseViewModel_CloseCommand;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Pages.WorkspacePage.ViewModel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Pages.WorkspacePage"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ViewModel", "scenter2.ViewModels.WorkspaceViewModel");
                xamlMember.Getter = get_59_WorkspacePage_ViewModel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Windows.UI.Color.A":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Windows.UI.Color"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "A", "Byte");
                xamlMember.Getter = get_60_Color_A;
                xamlMember.Setter = set_60_Color_A;
            }
            break;
            case @"Windows.UI.Color.R":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Windows.UI.Color"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "R", "Byte");
                xamlMember.Getter = get_61_Color_R;
                xamlMember.Setter = set_61_Color_R;
            }
            break;
            case @"Windows.UI.Color.G":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Windows.UI.Color"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "G", "Byte");
                xamlMember.Getter = get_62_Color_G;
                xamlMember.Setter = set_62_Color_G;
            }
            break;
            case @"Windows.UI.Color.B":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Windows.UI.Color"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "B", "Byte");
                xamlMember.Getter = get_63_Color_B;
                xamlMember.Setter = set_63_Color_B;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.GradientStops":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "GradientStops", "Windows.Foundation.Collections.IObservableVector`1<Microsoft.UI.Xaml.Media.GradientStop>");
                xamlMember.Getter = get_64_RadialGradientBrush_GradientStops;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.Center":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Center", "Windows.Foundation.Point");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_65_RadialGradientBrush_Center;
                xamlMember.Setter = set_65_RadialGradientBrush_Center;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.GradientOrigin":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "GradientOrigin", "Windows.Foundation.Point");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_66_RadialGradientBrush_GradientOrigin;
                xamlMember.Setter = set_66_RadialGradientBrush_GradientOrigin;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.RadiusX":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "RadiusX", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_67_RadialGradientBrush_RadiusX;
                xamlMember.Setter = set_67_RadialGradientBrush_RadiusX;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.RadiusY":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "RadiusY", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_68_RadialGradientBrush_RadiusY;
                xamlMember.Setter = set_68_RadialGradientBrush_RadiusY;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.InterpolationSpace":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "InterpolationSpace", "Microsoft.UI.Composition.CompositionColorSpace");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_69_RadialGradientBrush_InterpolationSpace;
                xamlMember.Setter = set_69_RadialGradientBrush_InterpolationSpace;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.MappingMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MappingMode", "Microsoft.UI.Xaml.Media.BrushMappingMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_70_RadialGradientBrush_MappingMode;
                xamlMember.Setter = set_70_RadialGradientBrush_MappingMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Media.RadialGradientBrush.SpreadMethod":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Media.RadialGradientBrush"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SpreadMethod", "Microsoft.UI.Xaml.Media.GradientSpreadMethod");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_71_RadialGradientBrush_SpreadMethod;
                xamlMember.Setter = set_71_RadialGradientBrush_SpreadMethod;
            }
            break;
            case @"scenter2.Converters.CollectionEmptyToVisibilityConverter.Invert":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Converters.CollectionEmptyToVisibilityConverter"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Invert", "Boolean");
                xamlMember.Getter = get_72_CollectionEmptyToVisibilityConverter_Invert;
                xamlMember.Setter = set_72_CollectionEmptyToVisibilityConverter_Invert;
            }
            break;
            case @"scenter2.Converters.NullToVisibilityConverter.Invert":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Converters.NullToVisibilityConverter"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Invert", "Boolean");
                xamlMember.Getter = get_73_NullToVisibilityConverter_Invert;
                xamlMember.Setter = set_73_NullToVisibilityConverter_Invert;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressBar.IsIndeterminate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressBar"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsIndeterminate", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_74_ProgressBar_IsIndeterminate;
                xamlMember.Setter = set_74_ProgressBar_IsIndeterminate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressBar.ShowError":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressBar"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ShowError", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_75_ProgressBar_ShowError;
                xamlMember.Setter = set_75_ProgressBar_ShowError;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressBar.ShowPaused":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressBar"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ShowPaused", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_76_ProgressBar_ShowPaused;
                xamlMember.Setter = set_76_ProgressBar_ShowPaused;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressBar.TemplateSettings":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressBar"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings");
                xamlMember.Getter = get_77_ProgressBar_TemplateSettings;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.Header":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Header", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_78_NumberBox_Header;
                xamlMember.Setter = set_78_NumberBox_Header;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.Maximum":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Maximum", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_79_NumberBox_Maximum;
                xamlMember.Setter = set_79_NumberBox_Maximum;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.Minimum":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Minimum", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_80_NumberBox_Minimum;
                xamlMember.Setter = set_80_NumberBox_Minimum;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.PlaceholderText":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PlaceholderText", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_81_NumberBox_PlaceholderText;
                xamlMember.Setter = set_81_NumberBox_PlaceholderText;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.Value":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Value", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_82_NumberBox_Value;
                xamlMember.Setter = set_82_NumberBox_Value;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.AcceptsExpression":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AcceptsExpression", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_83_NumberBox_AcceptsExpression;
                xamlMember.Setter = set_83_NumberBox_AcceptsExpression;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.Description":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Description", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_84_NumberBox_Description;
                xamlMember.Setter = set_84_NumberBox_Description;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.HeaderTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_85_NumberBox_HeaderTemplate;
                xamlMember.Setter = set_85_NumberBox_HeaderTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.IsWrapEnabled":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsWrapEnabled", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_86_NumberBox_IsWrapEnabled;
                xamlMember.Setter = set_86_NumberBox_IsWrapEnabled;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.LargeChange":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "LargeChange", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_87_NumberBox_LargeChange;
                xamlMember.Setter = set_87_NumberBox_LargeChange;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.NumberFormatter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "NumberFormatter", "Windows.Globalization.NumberFormatting.INumberFormatter2");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_88_NumberBox_NumberFormatter;
                xamlMember.Setter = set_88_NumberBox_NumberFormatter;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.PreventKeyboardDisplayOnProgrammaticFocus":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "PreventKeyboardDisplayOnProgrammaticFocus", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_89_NumberBox_PreventKeyboardDisplayOnProgrammaticFocus;
                xamlMember.Setter = set_89_NumberBox_PreventKeyboardDisplayOnProgrammaticFocus;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.SelectionFlyout":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectionFlyout", "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_90_NumberBox_SelectionFlyout;
                xamlMember.Setter = set_90_NumberBox_SelectionFlyout;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.SelectionHighlightColor":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectionHighlightColor", "Microsoft.UI.Xaml.Media.SolidColorBrush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_91_NumberBox_SelectionHighlightColor;
                xamlMember.Setter = set_91_NumberBox_SelectionHighlightColor;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.SmallChange":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SmallChange", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_92_NumberBox_SmallChange;
                xamlMember.Setter = set_92_NumberBox_SmallChange;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.SpinButtonPlacementMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SpinButtonPlacementMode", "Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_93_NumberBox_SpinButtonPlacementMode;
                xamlMember.Setter = set_93_NumberBox_SpinButtonPlacementMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.Text":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Text", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_94_NumberBox_Text;
                xamlMember.Setter = set_94_NumberBox_Text;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.TextReadingOrder":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TextReadingOrder", "Microsoft.UI.Xaml.TextReadingOrder");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_95_NumberBox_TextReadingOrder;
                xamlMember.Setter = set_95_NumberBox_TextReadingOrder;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.NumberBox.ValidationMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.NumberBox"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ValidationMode", "Microsoft.UI.Xaml.Controls.NumberBoxValidationMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_96_NumberBox_ValidationMode;
                xamlMember.Setter = set_96_NumberBox_ValidationMode;
            }
            break;
            case @"scenter2.Views.Controls.AddMqttConnectionDialog.FormViewModel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.AddMqttConnectionDialog"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "FormViewModel", "scenter2.ViewModels.AddMqttConnectionViewModel");
                xamlMember.Getter = get_97_AddMqttConnectionDialog_FormViewModel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Views.Controls.AddSocketConnectionDialog.FormViewModel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.AddSocketConnectionDialog"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "FormViewModel", "scenter2.ViewModels.AddSocketConnectionViewModel");
                xamlMember.Getter = get_98_AddSocketConnectionDialog_FormViewModel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Views.Controls.SnackbarControl.IsOpen":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SnackbarControl"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsOpen", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_99_SnackbarControl_IsOpen;
                xamlMember.Setter = set_99_SnackbarControl_IsOpen;
            }
            break;
            case @"scenter2.Views.Controls.SnackbarControl.Title":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SnackbarControl"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Title", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_100_SnackbarControl_Title;
                xamlMember.Setter = set_100_SnackbarControl_Title;
            }
            break;
            case @"scenter2.Views.Controls.SnackbarControl.Message":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SnackbarControl"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Message", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_101_SnackbarControl_Message;
                xamlMember.Setter = set_101_SnackbarControl_Message;
            }
            break;
            case @"scenter2.Views.Controls.SnackbarControl.ActionText":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SnackbarControl"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ActionText", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_102_SnackbarControl_ActionText;
                xamlMember.Setter = set_102_SnackbarControl_ActionText;
            }
            break;
            case @"scenter2.Views.Controls.SnackbarControl.ActionCommand":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SnackbarControl"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ActionCommand", "System.Windows.Input.ICommand");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_103_SnackbarControl_ActionCommand;
                xamlMember.Setter = set_103_SnackbarControl_ActionCommand;
            }
            break;
            case @"scenter2.Views.Controls.SnackbarControl.Duration":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SnackbarControl"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Duration", "TimeSpan");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_104_SnackbarControl_Duration;
                xamlMember.Setter = set_104_SnackbarControl_Duration;
            }
            break;
            case @"scenter2.Views.Controls.SoftwareDownloadDialog.FormViewModel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Controls.SoftwareDownloadDialog"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "FormViewModel", "scenter2.ViewModels.SoftwareDownloadViewModel");
                xamlMember.Getter = get_105_SoftwareDownloadDialog_FormViewModel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Expander.IsExpanded":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Expander"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsExpanded", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_106_Expander_IsExpanded;
                xamlMember.Setter = set_106_Expander_IsExpanded;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Expander.Header":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Expander"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Header", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_107_Expander_Header;
                xamlMember.Setter = set_107_Expander_Header;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Expander.ExpandDirection":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Expander"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ExpandDirection", "Microsoft.UI.Xaml.Controls.ExpandDirection");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_108_Expander_ExpandDirection;
                xamlMember.Setter = set_108_Expander_ExpandDirection;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Expander.HeaderTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Expander"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_109_Expander_HeaderTemplate;
                xamlMember.Setter = set_109_Expander_HeaderTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Expander.HeaderTemplateSelector":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Expander"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HeaderTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_110_Expander_HeaderTemplateSelector;
                xamlMember.Setter = set_110_Expander_HeaderTemplateSelector;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Expander.TemplateSettings":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Expander"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.ExpanderTemplateSettings");
                xamlMember.Getter = get_111_Expander_TemplateSettings;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Behaviors.PointerPressedBehavior.Command":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Behaviors.PointerPressedBehavior"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Command", "System.Windows.Input.ICommand");
                xamlMember.SetTargetTypeName(@"Microsoft.UI.Xaml.DependencyObject");
                xamlMember.SetIsAttachable();
                xamlMember.Getter = get_112_PointerPressedBehavior_Command;
                xamlMember.Setter = set_112_PointerPressedBehavior_Command;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.Interaction.Behaviors":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.Interaction"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Behaviors", "Microsoft.Xaml.Interactivity.BehaviorCollection");
                xamlMember.SetTargetTypeName(@"Microsoft.UI.Xaml.DependencyObject");
                xamlMember.SetIsAttachable();
                xamlMember.Getter = get_113_Interaction_Behaviors;
                xamlMember.Setter = set_113_Interaction_Behaviors;
            }
            break;
            case @"scenter2.Behaviors.DynamicMenuFlyoutBehavior.MenuItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Behaviors.DynamicMenuFlyoutBehavior"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "MenuItemsSource", "System.Collections.IEnumerable");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_114_DynamicMenuFlyoutBehavior_MenuItemsSource;
                xamlMember.Setter = set_114_DynamicMenuFlyoutBehavior_MenuItemsSource;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.Behavior`1<Microsoft.UI.Xaml.Controls.Button>.AssociatedObject":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.Behavior`1<Microsoft.UI.Xaml.Controls.Button>"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AssociatedObject", "Microsoft.UI.Xaml.Controls.Button");
                xamlMember.Getter = get_115_Behavior_AssociatedObject;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabItems":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabItems", "System.Collections.Generic.IList`1<Object>");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_116_TabView_TabItems;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.IsAddTabButtonVisible":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsAddTabButtonVisible", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_117_TabView_IsAddTabButtonVisible;
                xamlMember.Setter = set_117_TabView_IsAddTabButtonVisible;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.SelectedIndex":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedIndex", "Int32");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_118_TabView_SelectedIndex;
                xamlMember.Setter = set_118_TabView_SelectedIndex;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.AddTabButtonCommand":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AddTabButtonCommand", "System.Windows.Input.ICommand");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_119_TabView_AddTabButtonCommand;
                xamlMember.Setter = set_119_TabView_AddTabButtonCommand;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.AddTabButtonCommandParameter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AddTabButtonCommandParameter", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_120_TabView_AddTabButtonCommandParameter;
                xamlMember.Setter = set_120_TabView_AddTabButtonCommandParameter;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.AllowDropTabs":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AllowDropTabs", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_121_TabView_AllowDropTabs;
                xamlMember.Setter = set_121_TabView_AllowDropTabs;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.CanDragTabs":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanDragTabs", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_122_TabView_CanDragTabs;
                xamlMember.Setter = set_122_TabView_CanDragTabs;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.CanReorderTabs":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanReorderTabs", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_123_TabView_CanReorderTabs;
                xamlMember.Setter = set_123_TabView_CanReorderTabs;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.CanTearOutTabs":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanTearOutTabs", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_124_TabView_CanTearOutTabs;
                xamlMember.Setter = set_124_TabView_CanTearOutTabs;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.CloseButtonOverlayMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CloseButtonOverlayMode", "Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_125_TabView_CloseButtonOverlayMode;
                xamlMember.Setter = set_125_TabView_CloseButtonOverlayMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.SelectedItem":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_126_TabView_SelectedItem;
                xamlMember.Setter = set_126_TabView_SelectedItem;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabItemTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabItemTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_127_TabView_TabItemTemplate;
                xamlMember.Setter = set_127_TabView_TabItemTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabItemTemplateSelector":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabItemTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_128_TabView_TabItemTemplateSelector;
                xamlMember.Setter = set_128_TabView_TabItemTemplateSelector;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_129_TabView_TabItemsSource;
                xamlMember.Setter = set_129_TabView_TabItemsSource;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabStripFooter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabStripFooter", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_130_TabView_TabStripFooter;
                xamlMember.Setter = set_130_TabView_TabStripFooter;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabStripFooterTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabStripFooterTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_131_TabView_TabStripFooterTemplate;
                xamlMember.Setter = set_131_TabView_TabStripFooterTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabStripHeader":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabStripHeader", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_132_TabView_TabStripHeader;
                xamlMember.Setter = set_132_TabView_TabStripHeader;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabStripHeaderTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabStripHeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_133_TabView_TabStripHeaderTemplate;
                xamlMember.Setter = set_133_TabView_TabStripHeaderTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabView.TabWidthMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabWidthMode", "Microsoft.UI.Xaml.Controls.TabViewWidthMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_134_TabView_TabWidthMode;
                xamlMember.Setter = set_134_TabView_TabWidthMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabViewItem.Header":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabViewItem"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Header", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_135_TabViewItem_Header;
                xamlMember.Setter = set_135_TabViewItem_Header;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabViewItem.IsClosable":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabViewItem"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsClosable", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_136_TabViewItem_IsClosable;
                xamlMember.Setter = set_136_TabViewItem_IsClosable;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabViewItem.HeaderTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabViewItem"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HeaderTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_137_TabViewItem_HeaderTemplate;
                xamlMember.Setter = set_137_TabViewItem_HeaderTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabViewItem.IconSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabViewItem"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IconSource", "Microsoft.UI.Xaml.Controls.IconSource");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_138_TabViewItem_IconSource;
                xamlMember.Setter = set_138_TabViewItem_IconSource;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TabViewItem.TabViewTemplateSettings":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TabViewItem"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TabViewTemplateSettings", "Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_139_TabViewItem_TabViewTemplateSettings;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressRing.IsActive":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressRing"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsActive", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_140_ProgressRing_IsActive;
                xamlMember.Setter = set_140_ProgressRing_IsActive;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressRing.IsIndeterminate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressRing"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsIndeterminate", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_141_ProgressRing_IsIndeterminate;
                xamlMember.Setter = set_141_ProgressRing_IsIndeterminate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressRing.Maximum":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressRing"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Maximum", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_142_ProgressRing_Maximum;
                xamlMember.Setter = set_142_ProgressRing_Maximum;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressRing.Minimum":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressRing"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Minimum", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_143_ProgressRing_Minimum;
                xamlMember.Setter = set_143_ProgressRing_Minimum;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressRing.TemplateSettings":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressRing"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "TemplateSettings", "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings");
                xamlMember.Getter = get_144_ProgressRing_TemplateSettings;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ProgressRing.Value":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ProgressRing"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Value", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_145_ProgressRing_Value;
                xamlMember.Setter = set_145_ProgressRing_Value;
            }
            break;
            case @"scenter2.Views.WidgetShell.Title":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.WidgetShell"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Title", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_146_WidgetShell_Title;
                xamlMember.Setter = set_146_WidgetShell_Title;
            }
            break;
            case @"scenter2.Views.WidgetShell.Status":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.WidgetShell"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Status", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_147_WidgetShell_Status;
                xamlMember.Setter = set_147_WidgetShell_Status;
            }
            break;
            case @"scenter2.Views.WidgetShell.HasStatus":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.WidgetShell"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HasStatus", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_148_WidgetShell_HasStatus;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Views.WidgetShell.StatusVisibility":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.WidgetShell"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "StatusVisibility", "Microsoft.UI.Xaml.Visibility");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_149_WidgetShell_StatusVisibility;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Views.WidgetShell.InnerContent":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.WidgetShell"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "InnerContent", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_150_WidgetShell_InnerContent;
                xamlMember.Setter = set_150_WidgetShell_InnerContent;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.ItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_151_TreeView_ItemsSource;
                xamlMember.Setter = set_151_TreeView_ItemsSource;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.SelectionMode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectionMode", "Microsoft.UI.Xaml.Controls.TreeViewSelectionMode");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_152_TreeView_SelectionMode;
                xamlMember.Setter = set_152_TreeView_SelectionMode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.CanDragItems":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanDragItems", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_153_TreeView_CanDragItems;
                xamlMember.Setter = set_153_TreeView_CanDragItems;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.CanReorderItems":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CanReorderItems", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_154_TreeView_CanReorderItems;
                xamlMember.Setter = set_154_TreeView_CanReorderItems;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.ItemContainerStyle":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemContainerStyle", "Microsoft.UI.Xaml.Style");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_155_TreeView_ItemContainerStyle;
                xamlMember.Setter = set_155_TreeView_ItemContainerStyle;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.ItemContainerStyleSelector":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemContainerStyleSelector", "Microsoft.UI.Xaml.Controls.StyleSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_156_TreeView_ItemContainerStyleSelector;
                xamlMember.Setter = set_156_TreeView_ItemContainerStyleSelector;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.ItemContainerTransitions":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemContainerTransitions", "Microsoft.UI.Xaml.Media.Animation.TransitionCollection");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_157_TreeView_ItemContainerTransitions;
                xamlMember.Setter = set_157_TreeView_ItemContainerTransitions;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.ItemTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemTemplate", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_158_TreeView_ItemTemplate;
                xamlMember.Setter = set_158_TreeView_ItemTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.ItemTemplateSelector":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemTemplateSelector", "Microsoft.UI.Xaml.Controls.DataTemplateSelector");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_159_TreeView_ItemTemplateSelector;
                xamlMember.Setter = set_159_TreeView_ItemTemplateSelector;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.RootNodes":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "RootNodes", "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>");
                xamlMember.Getter = get_160_TreeView_RootNodes;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.Children":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Children", "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>");
                xamlMember.Getter = get_161_TreeViewNode_Children;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.Content":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Content", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_162_TreeViewNode_Content;
                xamlMember.Setter = set_162_TreeViewNode_Content;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.Depth":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Depth", "Int32");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_163_TreeViewNode_Depth;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.HasChildren":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HasChildren", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_164_TreeViewNode_HasChildren;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.HasUnrealizedChildren":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HasUnrealizedChildren", "Boolean");
                xamlMember.Getter = get_165_TreeViewNode_HasUnrealizedChildren;
                xamlMember.Setter = set_165_TreeViewNode_HasUnrealizedChildren;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.IsExpanded":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IsExpanded", "Boolean");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_166_TreeViewNode_IsExpanded;
                xamlMember.Setter = set_166_TreeViewNode_IsExpanded;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeViewNode.Parent":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeViewNode"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Parent", "Microsoft.UI.Xaml.Controls.TreeViewNode");
                xamlMember.Getter = get_167_TreeViewNode_Parent;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.SelectedItem":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedItem", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_168_TreeView_SelectedItem;
                xamlMember.Setter = set_168_TreeView_SelectedItem;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.SelectedItems":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedItems", "System.Collections.Generic.IList`1<Object>");
                xamlMember.Getter = get_169_TreeView_SelectedItems;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.SelectedNode":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedNode", "Microsoft.UI.Xaml.Controls.TreeViewNode");
                xamlMember.Getter = get_170_TreeView_SelectedNode;
                xamlMember.Setter = set_170_TreeView_SelectedNode;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.TreeView.SelectedNodes":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.TreeView"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SelectedNodes", "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>");
                xamlMember.Getter = get_171_TreeView_SelectedNodes;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.Xaml.Interactivity.Trigger.Actions":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.Trigger"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Actions", "Microsoft.Xaml.Interactivity.ActionCollection");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_172_Trigger_Actions;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.Xaml.Interactivity.EventTriggerBehavior.EventName":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.EventTriggerBehavior"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "EventName", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_173_EventTriggerBehavior_EventName;
                xamlMember.Setter = set_173_EventTriggerBehavior_EventName;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.EventTriggerBehavior.SourceObject":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.EventTriggerBehavior"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "SourceObject", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_174_EventTriggerBehavior_SourceObject;
                xamlMember.Setter = set_174_EventTriggerBehavior_SourceObject;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.Behavior.AssociatedObject":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.Behavior"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "AssociatedObject", "Microsoft.UI.Xaml.DependencyObject");
                xamlMember.Getter = get_175_Behavior_AssociatedObject;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.Xaml.Interactivity.InvokeCommandAction.Command":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.InvokeCommandAction"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Command", "System.Windows.Input.ICommand");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_176_InvokeCommandAction_Command;
                xamlMember.Setter = set_176_InvokeCommandAction_Command;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.InvokeCommandAction.CommandParameter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.InvokeCommandAction"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "CommandParameter", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_177_InvokeCommandAction_CommandParameter;
                xamlMember.Setter = set_177_InvokeCommandAction_CommandParameter;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.InvokeCommandAction.InputConverter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.InvokeCommandAction"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "InputConverter", "Microsoft.UI.Xaml.Data.IValueConverter");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_178_InvokeCommandAction_InputConverter;
                xamlMember.Setter = set_178_InvokeCommandAction_InputConverter;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.InvokeCommandAction.InputConverterParameter":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.InvokeCommandAction"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "InputConverterParameter", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_179_InvokeCommandAction_InputConverterParameter;
                xamlMember.Setter = set_179_InvokeCommandAction_InputConverterParameter;
            }
            break;
            case @"Microsoft.Xaml.Interactivity.InvokeCommandAction.InputConverterLanguage":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.Xaml.Interactivity.InvokeCommandAction"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "InputConverterLanguage", "String");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_180_InvokeCommandAction_InputConverterLanguage;
                xamlMember.Setter = set_180_InvokeCommandAction_InputConverterLanguage;
            }
            break;
            case @"scenter2.Views.Widgets.BluetoothScanWidget.ViewModel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Widgets.BluetoothScanWidget"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ViewModel", "scenter2.ViewModels.BluetoothScanWidgetViewModel");
                xamlMember.Getter = get_181_BluetoothScanWidget_ViewModel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemTemplate", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_182_ItemsRepeater_ItemTemplate;
                xamlMember.Setter = set_182_ItemsRepeater_ItemTemplate;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemsSource":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemsSource", "Object");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_183_ItemsRepeater_ItemsSource;
                xamlMember.Setter = set_183_ItemsRepeater_ItemsSource;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.Layout":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Layout", "Microsoft.UI.Xaml.Controls.Layout");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_184_ItemsRepeater_Layout;
                xamlMember.Setter = set_184_ItemsRepeater_Layout;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.Background":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Background", "Microsoft.UI.Xaml.Media.Brush");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_185_ItemsRepeater_Background;
                xamlMember.Setter = set_185_ItemsRepeater_Background;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.HorizontalCacheLength":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "HorizontalCacheLength", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_186_ItemsRepeater_HorizontalCacheLength;
                xamlMember.Setter = set_186_ItemsRepeater_HorizontalCacheLength;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTransitionProvider":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemTransitionProvider", "Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_187_ItemsRepeater_ItemTransitionProvider;
                xamlMember.Setter = set_187_ItemsRepeater_ItemTransitionProvider;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemsSourceView":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ItemsSourceView", "Microsoft.UI.Xaml.Controls.ItemsSourceView");
                xamlMember.Getter = get_188_ItemsRepeater_ItemsSourceView;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.ItemsRepeater.VerticalCacheLength":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.ItemsRepeater"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "VerticalCacheLength", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_189_ItemsRepeater_VerticalCacheLength;
                xamlMember.Setter = set_189_ItemsRepeater_VerticalCacheLength;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.StackLayout.Orientation":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.StackLayout"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Orientation", "Microsoft.UI.Xaml.Controls.Orientation");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_190_StackLayout_Orientation;
                xamlMember.Setter = set_190_StackLayout_Orientation;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.StackLayout.Spacing":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.StackLayout"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Spacing", "Double");
                xamlMember.SetIsDependencyProperty();
                xamlMember.Getter = get_191_StackLayout_Spacing;
                xamlMember.Setter = set_191_StackLayout_Spacing;
            }
            break;
            case @"Microsoft.UI.Xaml.Controls.Layout.IndexBasedLayoutOrientation":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"Microsoft.UI.Xaml.Controls.Layout"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "IndexBasedLayoutOrientation", "Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation");
                xamlMember.Getter = get_192_Layout_IndexBasedLayoutOrientation;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Behaviors.EnterKeyBehavior.EnterCommand":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Behaviors.EnterKeyBehavior"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "EnterCommand", "System.Windows.Input.ICommand");
                xamlMember.SetTargetTypeName(@"Microsoft.UI.Xaml.UIElement");
                xamlMember.SetIsAttachable();
                xamlMember.Getter = get_193_EnterKeyBehavior_EnterCommand;
                xamlMember.Setter = set_193_EnterKeyBehavior_EnterCommand;
            }
            break;
            case @"scenter2.Views.Widgets.WifiScanWidget.ViewModel":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Views.Widgets.WifiScanWidget"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "ViewModel", "scenter2.ViewModels.WifiScanWidgetViewModel");
                xamlMember.Getter = get_194_WifiScanWidget_ViewModel;
                xamlMember.SetIsReadOnly();
            }
            break;
            case @"scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector.Step1Template":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Step1Template", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.Getter = get_195_BluetoothConnectWizardStepTemplateSelector_Step1Template;
                xamlMember.Setter = set_195_BluetoothConnectWizardStepTemplateSelector_Step1Template;
            }
            break;
            case @"scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector.Step2Template":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Step2Template", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.Getter = get_196_BluetoothConnectWizardStepTemplateSelector_Step2Template;
                xamlMember.Setter = set_196_BluetoothConnectWizardStepTemplateSelector_Step2Template;
            }
            break;
            case @"scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector.Step3Template":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Step3Template", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.Getter = get_197_BluetoothConnectWizardStepTemplateSelector_Step3Template;
                xamlMember.Setter = set_197_BluetoothConnectWizardStepTemplateSelector_Step3Template;
            }
            break;
            case @"scenter2.Helpers.PasswordBoxHelper.BoundPassword":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Helpers.PasswordBoxHelper"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "BoundPassword", "String");
                xamlMember.SetTargetTypeName(@"Microsoft.UI.Xaml.DependencyObject");
                xamlMember.SetIsAttachable();
                xamlMember.Getter = get_198_PasswordBoxHelper_BoundPassword;
                xamlMember.Setter = set_198_PasswordBoxHelper_BoundPassword;
            }
            break;
            case @"scenter2.Selectors.WifiConnectWizardStepTemplateSelector.Step1Template":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Selectors.WifiConnectWizardStepTemplateSelector"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Step1Template", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.Getter = get_199_WifiConnectWizardStepTemplateSelector_Step1Template;
                xamlMember.Setter = set_199_WifiConnectWizardStepTemplateSelector_Step1Template;
            }
            break;
            case @"scenter2.Selectors.WifiConnectWizardStepTemplateSelector.Step2Template":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Selectors.WifiConnectWizardStepTemplateSelector"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Step2Template", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.Getter = get_200_WifiConnectWizardStepTemplateSelector_Step2Template;
                xamlMember.Setter = set_200_WifiConnectWizardStepTemplateSelector_Step2Template;
            }
            break;
            case @"scenter2.Selectors.WifiConnectWizardStepTemplateSelector.Step3Template":
            {
                var ___type = (global::Microsoft.UI.Xaml.Markup.XamlUserType)(GetXamlTypeByName(@"scenter2.Selectors.WifiConnectWizardStepTemplateSelector"));
                xamlMember = new global::Microsoft.UI.Xaml.Markup.XamlMember(this, "Step3Template", "Microsoft.UI.Xaml.DataTemplate");
                xamlMember.Getter = get_201_WifiConnectWizardStepTemplateSelector_Step3Template;
                xamlMember.Setter = set_201_WifiConnectWizardStepTemplateSelector_Step3Template;
            }
            break;
            }
            return xamlMember;
        }
    }
}

#pragma warning restore 1591
