namespace scenter.s_center2_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> OtherProviders
        {
            get
            {
                if (_otherProviders is null)
                {
                    global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> otherProviders = new global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>();
                    global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider xamlControlsXamlMetaDataProvider = new global::Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider();
                    otherProviders.Add(xamlControlsXamlMetaDataProvider);
                    _otherProviders = otherProviders;
                }
                return _otherProviders;
            }
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType nonConstructibleType = null;
            foreach(global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider provider in OtherProviders)
            {
                xamlType = provider.GetXamlType(typeName);
                if (xamlType is not null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    nonConstructibleType = xamlType;
                }
            }
            return nonConstructibleType;
        }

        private global::Microsoft.UI.Xaml.Markup.IXamlType CheckOtherMetadataProvidersForType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            global::Microsoft.UI.Xaml.Markup.IXamlType nonConstructibleType = null;
            foreach(global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider provider in OtherProviders)
            {
                xamlType = provider.GetXamlType(type);
                if (xamlType is not null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    nonConstructibleType = xamlType;
                }
            }
            return nonConstructibleType;
        }
        // Property Getters
        private object get_0_XamlControlsResources_UseCompactResources(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.XamlControlsResources that = (global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance;
            return that.UseCompactResources;
        }

        private object get_1_WebView2_CanGoBack(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            return that.CanGoBack;
        }

        private object get_2_WebView2_CanGoForward(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            return that.CanGoForward;
        }

        private object get_3_WebView2_CoreWebView2(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            return that.CoreWebView2;
        }

        private object get_4_WebView2_DefaultBackgroundColor(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            return that.DefaultBackgroundColor;
        }

        private object get_5_WebView2_Source(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            return that.Source;
        }

        private object get_6_NavigationView_IsBackButtonVisible(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsBackButtonVisible;
        }

        private object get_7_NavigationView_PaneDisplayMode(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.PaneDisplayMode;
        }

        private object get_8_NavigationView_AlwaysShowHeader(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.AlwaysShowHeader;
        }

        private object get_9_NavigationView_AutoSuggestBox(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.AutoSuggestBox;
        }

        private object get_10_NavigationView_CompactModeThresholdWidth(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.CompactModeThresholdWidth;
        }

        private object get_11_NavigationView_CompactPaneLength(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.CompactPaneLength;
        }

        private object get_12_NavigationView_ContentOverlay(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.ContentOverlay;
        }

        private object get_13_NavigationView_DisplayMode(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.DisplayMode;
        }

        private object get_14_NavigationView_ExpandedModeThresholdWidth(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.ExpandedModeThresholdWidth;
        }

        private object get_15_NavigationView_FooterMenuItems(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.FooterMenuItems;
        }

        private object get_16_NavigationView_FooterMenuItemsSource(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.FooterMenuItemsSource;
        }

        private object get_17_NavigationView_Header(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.Header;
        }

        private object get_18_NavigationView_HeaderTemplate(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.HeaderTemplate;
        }

        private object get_19_NavigationView_IsBackEnabled(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsBackEnabled;
        }

        private object get_20_NavigationView_IsPaneOpen(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsPaneOpen;
        }

        private object get_21_NavigationView_IsPaneToggleButtonVisible(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsPaneToggleButtonVisible;
        }

        private object get_22_NavigationView_IsPaneVisible(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsPaneVisible;
        }

        private object get_23_NavigationView_IsSettingsVisible(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsSettingsVisible;
        }

        private object get_24_NavigationView_IsTitleBarAutoPaddingEnabled(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.IsTitleBarAutoPaddingEnabled;
        }

        private object get_25_NavigationView_MenuItemContainerStyle(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.MenuItemContainerStyle;
        }

        private object get_26_NavigationView_MenuItemContainerStyleSelector(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.MenuItemContainerStyleSelector;
        }

        private object get_27_NavigationView_MenuItemTemplate(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.MenuItemTemplate;
        }

        private object get_28_NavigationView_MenuItemTemplateSelector(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.MenuItemTemplateSelector;
        }

        private object get_29_NavigationView_MenuItems(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.MenuItems;
        }

        private object get_30_NavigationView_MenuItemsSource(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.MenuItemsSource;
        }

        private object get_31_NavigationView_OpenPaneLength(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.OpenPaneLength;
        }

        private object get_32_NavigationView_OverflowLabelMode(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.OverflowLabelMode;
        }

        private object get_33_NavigationView_PaneCustomContent(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.PaneCustomContent;
        }

        private object get_34_NavigationView_PaneFooter(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.PaneFooter;
        }

        private object get_35_NavigationView_PaneHeader(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.PaneHeader;
        }

        private object get_36_NavigationView_PaneTitle(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.PaneTitle;
        }

        private object get_37_NavigationView_PaneToggleButtonStyle(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.PaneToggleButtonStyle;
        }

        private object get_38_NavigationView_SelectedItem(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.SelectedItem;
        }

        private object get_39_NavigationView_SelectionFollowsFocus(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.SelectionFollowsFocus;
        }

        private object get_40_NavigationView_SettingsItem(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.SettingsItem;
        }

        private object get_41_NavigationView_ShoulderNavigationEnabled(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.ShoulderNavigationEnabled;
        }

        private object get_42_NavigationView_TemplateSettings(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            return that.TemplateSettings;
        }

        private object get_43_WidgetCanvas_ItemsSource(object instance)
        {
            global::scenter2.Views.WidgetCanvas that = (global::scenter2.Views.WidgetCanvas)instance;
            return that.ItemsSource;
        }

        private object get_44_WidgetBaseViewModel_Kind(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.Kind;
        }

        private object get_45_WidgetBaseViewModel_Id(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.Id;
        }

        private object get_46_WidgetBaseViewModel_StatusText(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.StatusText;
        }

        private object get_47_WidgetBaseViewModel_ProductColor(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.ProductColor;
        }

        private object get_48_WidgetBaseViewModel_WidgetLabel(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.WidgetLabel;
        }

        private object get_49_WidgetBaseViewModel_RequestClose(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.RequestClose;
        }

        private object get_50_WidgetBaseViewModel_X(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.X;
        }

        private object get_51_WidgetBaseViewModel_Y(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.Y;
        }

        private object get_52_WidgetBaseViewModel_Width(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.Width;
        }

        private object get_53_WidgetBaseViewModel_Height(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.Height;
        }

        private object get_54_WidgetBaseViewModel_Title(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.Title;
        }

        private object get_55_WidgetBaseViewModel_ZIndex(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.ZIndex;
        }

        private object get_56_WidgetBaseViewModel_IsOpen(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.IsOpen;
        }

        private object get_57_WidgetBaseViewModel_IsStatusActive(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.IsStatusActive;
        }

        private object get_58_WidgetBaseViewModel_CloseCommand(object instance)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            return that.CloseCommand;
        }

        private object get_59_WorkspacePage_ViewModel(object instance)
        {
            global::scenter2.Pages.WorkspacePage that = (global::scenter2.Pages.WorkspacePage)instance;
            return that.ViewModel;
        }

        private object get_60_Color_A(object instance)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            return that.A;
        }

        private object get_61_Color_R(object instance)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            return that.R;
        }

        private object get_62_Color_G(object instance)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            return that.G;
        }

        private object get_63_Color_B(object instance)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            return that.B;
        }

        private object get_64_RadialGradientBrush_GradientStops(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.GradientStops;
        }

        private object get_65_RadialGradientBrush_Center(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.Center;
        }

        private object get_66_RadialGradientBrush_GradientOrigin(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.GradientOrigin;
        }

        private object get_67_RadialGradientBrush_RadiusX(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.RadiusX;
        }

        private object get_68_RadialGradientBrush_RadiusY(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.RadiusY;
        }

        private object get_69_RadialGradientBrush_InterpolationSpace(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.InterpolationSpace;
        }

        private object get_70_RadialGradientBrush_MappingMode(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.MappingMode;
        }

        private object get_71_RadialGradientBrush_SpreadMethod(object instance)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            return that.SpreadMethod;
        }

        private object get_72_CollectionEmptyToVisibilityConverter_Invert(object instance)
        {
            global::scenter2.Converters.CollectionEmptyToVisibilityConverter that = (global::scenter2.Converters.CollectionEmptyToVisibilityConverter)instance;
            return that.Invert;
        }

        private object get_73_NullToVisibilityConverter_Invert(object instance)
        {
            global::scenter2.Converters.NullToVisibilityConverter that = (global::scenter2.Converters.NullToVisibilityConverter)instance;
            return that.Invert;
        }

        private object get_74_ProgressBar_IsIndeterminate(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.IsIndeterminate;
        }

        private object get_75_ProgressBar_ShowError(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.ShowError;
        }

        private object get_76_ProgressBar_ShowPaused(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.ShowPaused;
        }

        private object get_77_ProgressBar_TemplateSettings(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            return that.TemplateSettings;
        }

        private object get_78_NumberBox_Header(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.Header;
        }

        private object get_79_NumberBox_Maximum(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.Maximum;
        }

        private object get_80_NumberBox_Minimum(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.Minimum;
        }

        private object get_81_NumberBox_PlaceholderText(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.PlaceholderText;
        }

        private object get_82_NumberBox_Value(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.Value;
        }

        private object get_83_NumberBox_AcceptsExpression(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.AcceptsExpression;
        }

        private object get_84_NumberBox_Description(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.Description;
        }

        private object get_85_NumberBox_HeaderTemplate(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.HeaderTemplate;
        }

        private object get_86_NumberBox_IsWrapEnabled(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            return that.IsWrapEnabled;
        }
        // Property Setters
        private void set_0_XamlControlsResources_UseCompactResources(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.XamlControlsResources that = (global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance;
            that.UseCompactResources = (bool) Value;
        }

        private void set_1_WebView2_CanGoBack(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            that.CanGoBack = (bool) Value;
        }

        private void set_2_WebView2_CanGoForward(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            that.CanGoForward = (bool) Value;
        }

        private void set_4_WebView2_DefaultBackgroundColor(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            that.DefaultBackgroundColor = (global::Windows.UI.Color) Value;
        }

        private void set_5_WebView2_Source(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.WebView2 that = (global::Microsoft.UI.Xaml.Controls.WebView2)instance;
            that.Source = (global::System.Uri) Value;
        }

        private void set_6_NavigationView_IsBackButtonVisible(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsBackButtonVisible = (global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible) Value;
        }

        private void set_7_NavigationView_PaneDisplayMode(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.PaneDisplayMode = (global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode) Value;
        }

        private void set_8_NavigationView_AlwaysShowHeader(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.AlwaysShowHeader = (bool) Value;
        }

        private void set_9_NavigationView_AutoSuggestBox(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.AutoSuggestBox = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox) Value;
        }

        private void set_10_NavigationView_CompactModeThresholdWidth(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.CompactModeThresholdWidth = (double) Value;
        }

        private void set_11_NavigationView_CompactPaneLength(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.CompactPaneLength = (double) Value;
        }

        private void set_12_NavigationView_ContentOverlay(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.ContentOverlay = (global::Microsoft.UI.Xaml.UIElement) Value;
        }

        private void set_14_NavigationView_ExpandedModeThresholdWidth(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.ExpandedModeThresholdWidth = (double) Value;
        }

        private void set_16_NavigationView_FooterMenuItemsSource(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.FooterMenuItemsSource = (object) Value;
        }

        private void set_17_NavigationView_Header(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.Header = (object) Value;
        }

        private void set_18_NavigationView_HeaderTemplate(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.HeaderTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private void set_19_NavigationView_IsBackEnabled(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsBackEnabled = (bool) Value;
        }

        private void set_20_NavigationView_IsPaneOpen(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsPaneOpen = (bool) Value;
        }

        private void set_21_NavigationView_IsPaneToggleButtonVisible(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsPaneToggleButtonVisible = (bool) Value;
        }

        private void set_22_NavigationView_IsPaneVisible(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsPaneVisible = (bool) Value;
        }

        private void set_23_NavigationView_IsSettingsVisible(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsSettingsVisible = (bool) Value;
        }

        private void set_24_NavigationView_IsTitleBarAutoPaddingEnabled(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.IsTitleBarAutoPaddingEnabled = (bool) Value;
        }

        private void set_25_NavigationView_MenuItemContainerStyle(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.MenuItemContainerStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }

        private void set_26_NavigationView_MenuItemContainerStyleSelector(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.MenuItemContainerStyleSelector = (global::Microsoft.UI.Xaml.Controls.StyleSelector) Value;
        }

        private void set_27_NavigationView_MenuItemTemplate(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.MenuItemTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private void set_28_NavigationView_MenuItemTemplateSelector(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.MenuItemTemplateSelector = (global::Microsoft.UI.Xaml.Controls.DataTemplateSelector) Value;
        }

        private void set_30_NavigationView_MenuItemsSource(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.MenuItemsSource = (object) Value;
        }

        private void set_31_NavigationView_OpenPaneLength(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.OpenPaneLength = (double) Value;
        }

        private void set_32_NavigationView_OverflowLabelMode(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.OverflowLabelMode = (global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode) Value;
        }

        private void set_33_NavigationView_PaneCustomContent(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.PaneCustomContent = (global::Microsoft.UI.Xaml.UIElement) Value;
        }

        private void set_34_NavigationView_PaneFooter(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.PaneFooter = (global::Microsoft.UI.Xaml.UIElement) Value;
        }

        private void set_35_NavigationView_PaneHeader(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.PaneHeader = (global::Microsoft.UI.Xaml.UIElement) Value;
        }

        private void set_36_NavigationView_PaneTitle(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.PaneTitle = (string) Value;
        }

        private void set_37_NavigationView_PaneToggleButtonStyle(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.PaneToggleButtonStyle = (global::Microsoft.UI.Xaml.Style) Value;
        }

        private void set_38_NavigationView_SelectedItem(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.SelectedItem = (object) Value;
        }

        private void set_39_NavigationView_SelectionFollowsFocus(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.SelectionFollowsFocus = (global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus) Value;
        }

        private void set_41_NavigationView_ShoulderNavigationEnabled(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NavigationView that = (global::Microsoft.UI.Xaml.Controls.NavigationView)instance;
            that.ShoulderNavigationEnabled = (global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled) Value;
        }

        private void set_43_WidgetCanvas_ItemsSource(object instance, object Value)
        {
            global::scenter2.Views.WidgetCanvas that = (global::scenter2.Views.WidgetCanvas)instance;
            that.ItemsSource = (global::System.Collections.ObjectModel.ObservableCollection<global::scenter2.ViewModels.WidgetBaseViewModel>) Value;
        }

        private void set_49_WidgetBaseViewModel_RequestClose(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.RequestClose = (global::System.Action) Value;
        }

        private void set_50_WidgetBaseViewModel_X(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.X = (double) Value;
        }

        private void set_51_WidgetBaseViewModel_Y(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.Y = (double) Value;
        }

        private void set_52_WidgetBaseViewModel_Width(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.Width = (double) Value;
        }

        private void set_53_WidgetBaseViewModel_Height(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.Height = (double) Value;
        }

        private void set_54_WidgetBaseViewModel_Title(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.Title = (string) Value;
        }

        private void set_55_WidgetBaseViewModel_ZIndex(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.ZIndex = (int) Value;
        }

        private void set_56_WidgetBaseViewModel_IsOpen(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.IsOpen = (bool) Value;
        }

        private void set_57_WidgetBaseViewModel_IsStatusActive(object instance, object Value)
        {
            global::scenter2.ViewModels.WidgetBaseViewModel that = (global::scenter2.ViewModels.WidgetBaseViewModel)instance;
            that.IsStatusActive = (bool) Value;
        }

        private void set_60_Color_A(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.A = (byte) Value;
        }

        private void set_61_Color_R(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.R = (byte) Value;
        }

        private void set_62_Color_G(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.G = (byte) Value;
        }

        private void set_63_Color_B(object instance, object Value)
        {
            global::Windows.UI.Color that = (global::Windows.UI.Color)instance;
            that.B = (byte) Value;
        }

        private void set_65_RadialGradientBrush_Center(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.Center = (global::Windows.Foundation.Point) Value;
        }

        private void set_66_RadialGradientBrush_GradientOrigin(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.GradientOrigin = (global::Windows.Foundation.Point) Value;
        }

        private void set_67_RadialGradientBrush_RadiusX(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.RadiusX = (double) Value;
        }

        private void set_68_RadialGradientBrush_RadiusY(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.RadiusY = (double) Value;
        }

        private void set_69_RadialGradientBrush_InterpolationSpace(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.InterpolationSpace = (global::Microsoft.UI.Composition.CompositionColorSpace) Value;
        }

        private void set_70_RadialGradientBrush_MappingMode(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.MappingMode = (global::Microsoft.UI.Xaml.Media.BrushMappingMode) Value;
        }

        private void set_71_RadialGradientBrush_SpreadMethod(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Media.RadialGradientBrush that = (global::Microsoft.UI.Xaml.Media.RadialGradientBrush)instance;
            that.SpreadMethod = (global::Microsoft.UI.Xaml.Media.GradientSpreadMethod) Value;
        }

        private void set_72_CollectionEmptyToVisibilityConverter_Invert(object instance, object Value)
        {
            global::scenter2.Converters.CollectionEmptyToVisibilityConverter that = (global::scenter2.Converters.CollectionEmptyToVisibilityConverter)instance;
            that.Invert = (bool) Value;
        }

        private void set_73_NullToVisibilityConverter_Invert(object instance, object Value)
        {
            global::scenter2.Converters.NullToVisibilityConverter that = (global::scenter2.Converters.NullToVisibilityConverter)instance;
            that.Invert = (bool) Value;
        }

        private void set_74_ProgressBar_IsIndeterminate(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            that.IsIndeterminate = (bool) Value;
        }

        private void set_75_ProgressBar_ShowError(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            that.ShowError = (bool) Value;
        }

        private void set_76_ProgressBar_ShowPaused(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.ProgressBar that = (global::Microsoft.UI.Xaml.Controls.ProgressBar)instance;
            that.ShowPaused = (bool) Value;
        }

        private void set_78_NumberBox_Header(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.Header = (object) Value;
        }

        private void set_79_NumberBox_Maximum(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.Maximum = (double) Value;
        }

        private void set_80_NumberBox_Minimum(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.Minimum = (double) Value;
        }

        private void set_81_NumberBox_PlaceholderText(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.PlaceholderText = (string) Value;
        }

        private void set_82_NumberBox_Value(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.Value = (double) Value;
        }

        private void set_83_NumberBox_AcceptsExpression(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.AcceptsExpression = (bool) Value;
        }

        private void set_84_NumberBox_Description(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.Description = (object) Value;
        }

        private void set_85_NumberBox_HeaderTemplate(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.HeaderTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private void set_86_NumberBox_IsWrapEnabled(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.NumberBox that = (global::Microsoft.UI.Xaml.Controls.NumberBox)instance;
            that.IsWrapEnabled = (bool) Value;
        }
    }
}
