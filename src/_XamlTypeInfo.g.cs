using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using WinRT;
using WinRT.Interop;

namespace scenter.s_center2_XamlTypeInfo
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2501")]
    internal partial class XamlTypeInfoProvider
    {
        
        private Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType xamlType = null;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type type = _typeTable[typeIndex];
           	switch(typeIndex)
            {
                case 0:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary"));
                        userType.DictionaryAdd = MapAdd_0_XamlControlsResources;
                        userType.Activator = Activate_0_XamlControlsResources;
                        userType.StaticInitializer = StaticInitializer_0_XamlControlsResources;
                        userType.AddMemberName("UseCompactResources");
                        xamlType = userType;
                    }
                    break;

                case 1:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 2:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 3:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 4:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                        userType.Activator = Activate_4_WebView2;
                        userType.AddMemberName("CanGoBack");
                        userType.AddMemberName("CanGoForward");
                        userType.AddMemberName("CoreWebView2");
                        userType.AddMemberName("DefaultBackgroundColor");
                        userType.AddMemberName("Source");
                        userType.StaticInitializer = StaticInitializer_4_WebView2;
                        xamlType = userType;
                    }
                    break;

                case 5:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 6:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_6_CoreWebView2;
                        xamlType = userType;
                    }
                    break;

                case 7:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                        userType.AddMemberName("A");
                        userType.AddMemberName("R");
                        userType.AddMemberName("G");
                        userType.AddMemberName("B");
                        userType.StaticInitializer = StaticInitializer_7_Color;
                        xamlType = userType;
                    }
                    break;

                case 8:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.StaticInitializer = StaticInitializer_8_ValueType;
                        xamlType = userType;
                    }
                    break;

                case 9:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_9_Uri;
                        xamlType = userType;
                    }
                    break;

                case 10:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_10_DiceDemoView;
                        userType.StaticInitializer = StaticInitializer_10_DiceDemoView;
                        xamlType = userType;
                    }
                    break;

                case 11:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 12:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 13:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                        userType.Activator = Activate_13_NavigationView;
                        userType.AddMemberName("IsBackButtonVisible");
                        userType.AddMemberName("PaneDisplayMode");
                        userType.AddMemberName("AlwaysShowHeader");
                        userType.AddMemberName("AutoSuggestBox");
                        userType.AddMemberName("CompactModeThresholdWidth");
                        userType.AddMemberName("CompactPaneLength");
                        userType.AddMemberName("ContentOverlay");
                        userType.AddMemberName("DisplayMode");
                        userType.AddMemberName("ExpandedModeThresholdWidth");
                        userType.AddMemberName("FooterMenuItems");
                        userType.AddMemberName("FooterMenuItemsSource");
                        userType.AddMemberName("Header");
                        userType.AddMemberName("HeaderTemplate");
                        userType.AddMemberName("IsBackEnabled");
                        userType.AddMemberName("IsPaneOpen");
                        userType.AddMemberName("IsPaneToggleButtonVisible");
                        userType.AddMemberName("IsPaneVisible");
                        userType.AddMemberName("IsSettingsVisible");
                        userType.AddMemberName("IsTitleBarAutoPaddingEnabled");
                        userType.AddMemberName("MenuItemContainerStyle");
                        userType.AddMemberName("MenuItemContainerStyleSelector");
                        userType.AddMemberName("MenuItemTemplate");
                        userType.AddMemberName("MenuItemTemplateSelector");
                        userType.AddMemberName("MenuItems");
                        userType.AddMemberName("MenuItemsSource");
                        userType.AddMemberName("OpenPaneLength");
                        userType.AddMemberName("OverflowLabelMode");
                        userType.AddMemberName("PaneCustomContent");
                        userType.AddMemberName("PaneFooter");
                        userType.AddMemberName("PaneHeader");
                        userType.AddMemberName("PaneTitle");
                        userType.AddMemberName("PaneToggleButtonStyle");
                        userType.AddMemberName("SelectedItem");
                        userType.AddMemberName("SelectionFollowsFocus");
                        userType.AddMemberName("SettingsItem");
                        userType.AddMemberName("ShoulderNavigationEnabled");
                        userType.AddMemberName("TemplateSettings");
                        userType.StaticInitializer = StaticInitializer_13_NavigationView;
                        xamlType = userType;
                    }
                    break;

                case 14:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 15:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Collapsed", Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Collapsed);
                        userType.AddEnumValue("Visible", Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Visible);
                        userType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Auto);
                        userType.StaticInitializer = StaticInitializer_15_NavigationViewBackButtonVisible;
                        xamlType = userType;
                    }
                    break;

                case 16:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                        userType.StaticInitializer = StaticInitializer_16_Enum;
                        xamlType = userType;
                    }
                    break;

                case 17:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Auto);
                        userType.AddEnumValue("Left", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Left);
                        userType.AddEnumValue("Top", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Top);
                        userType.AddEnumValue("LeftCompact", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftCompact);
                        userType.AddEnumValue("LeftMinimal", Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftMinimal);
                        userType.StaticInitializer = StaticInitializer_17_NavigationViewPaneDisplayMode;
                        xamlType = userType;
                    }
                    break;

                case 18:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 19:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 20:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 21:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Minimal", Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Minimal);
                        userType.AddEnumValue("Compact", Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Compact);
                        userType.AddEnumValue("Expanded", Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Expanded);
                        userType.StaticInitializer = StaticInitializer_21_NavigationViewDisplayMode;
                        xamlType = userType;
                    }
                    break;

                case 22:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.CollectionAdd = VectorAdd_22_IList;
                        userType.StaticInitializer = StaticInitializer_22_IList;
                        xamlType = userType;
                    }
                    break;

                case 23:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 24:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 25:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 26:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 27:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("MoreLabel", Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.MoreLabel);
                        userType.AddEnumValue("NoLabel", Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.NoLabel);
                        userType.StaticInitializer = StaticInitializer_27_NavigationViewOverflowLabelMode;
                        xamlType = userType;
                    }
                    break;

                case 28:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 29:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Disabled", Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Disabled);
                        userType.AddEnumValue("Enabled", Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Enabled);
                        userType.StaticInitializer = StaticInitializer_29_NavigationViewSelectionFollowsFocus;
                        xamlType = userType;
                    }
                    break;

                case 30:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("WhenSelectionFollowsFocus", Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.WhenSelectionFollowsFocus);
                        userType.AddEnumValue("Always", Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Always);
                        userType.AddEnumValue("Never", Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Never);
                        userType.StaticInitializer = StaticInitializer_30_NavigationViewShoulderNavigationEnabled;
                        xamlType = userType;
                    }
                    break;

                case 31:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_31_NavigationViewTemplateSettings;
                        xamlType = userType;
                    }
                    break;

                case 32:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 33:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_33_RightSideBarView;
                        userType.StaticInitializer = StaticInitializer_33_RightSideBarView;
                        xamlType = userType;
                    }
                    break;

                case 34:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_34_LeftSideBarView;
                        userType.StaticInitializer = StaticInitializer_34_LeftSideBarView;
                        xamlType = userType;
                    }
                    break;

                case 35:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_35_MainPage;
                        userType.StaticInitializer = StaticInitializer_35_MainPage;
                        xamlType = userType;
                    }
                    break;

                case 36:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_36_AddDebugLogPage;
                        userType.StaticInitializer = StaticInitializer_36_AddDebugLogPage;
                        xamlType = userType;
                    }
                    break;

                case 37:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_37_AddProductPage;
                        userType.StaticInitializer = StaticInitializer_37_AddProductPage;
                        xamlType = userType;
                    }
                    break;

                case 38:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_38_SettingsPage;
                        userType.StaticInitializer = StaticInitializer_38_SettingsPage;
                        xamlType = userType;
                    }
                    break;

                case 39:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Canvas"));
                        userType.AddMemberName("ItemsSource");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_39_WidgetCanvas;
                        userType.StaticInitializer = StaticInitializer_39_WidgetCanvas;
                        xamlType = userType;
                    }
                    break;

                case 40:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 41:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 42:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<scenter2.ViewModels.WidgetBaseViewModel>"));
                        userType.SetIsReturnTypeStub();
                        userType.CollectionAdd = VectorAdd_42_ObservableCollection;
                        userType.StaticInitializer = StaticInitializer_42_ObservableCollection;
                        xamlType = userType;
                    }
                    break;

                case 43:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.Activator = Activate_43_Collection;
                        userType.CollectionAdd = VectorAdd_43_Collection;
                        userType.StaticInitializer = StaticInitializer_43_Collection;
                        xamlType = userType;
                    }
                    break;

                case 44:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                        userType.SetIsLocalType();
                        userType.AddMemberName("Kind");
                        userType.AddMemberName("Id");
                        userType.AddMemberName("StatusText");
                        userType.AddMemberName("ProductColor");
                        userType.AddMemberName("WidgetLabel");
                        userType.AddMemberName("RequestClose");
                        userType.AddMemberName("X");
                        userType.AddMemberName("Y");
                        userType.AddMemberName("Width");
                        userType.AddMemberName("Height");
                        userType.AddMemberName("Title");
                        userType.AddMemberName("ZIndex");
                        userType.AddMemberName("IsOpen");
                        userType.AddMemberName("IsStatusActive");
                        userType.AddMemberName("CloseCommand");
                        userType.StaticInitializer = StaticInitializer_44_WidgetBaseViewModel;
                        xamlType = userType;
                    }
                    break;

                case 45:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.StaticInitializer = StaticInitializer_45_ObservableObject;
                        xamlType = userType;
                    }
                    break;

                case 46:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.SetIsLocalType();
                        userType.AddEnumValue("TerminalColored", scenter2.Enums.WidgetKind.TerminalColored);
                        userType.AddEnumValue("BluetoothScan", scenter2.Enums.WidgetKind.BluetoothScan);
                        userType.AddEnumValue("BluetoothConnections", scenter2.Enums.WidgetKind.BluetoothConnections);
                        userType.AddEnumValue("BluetoothConfiguration", scenter2.Enums.WidgetKind.BluetoothConfiguration);
                        userType.AddEnumValue("BluetoothGattServer", scenter2.Enums.WidgetKind.BluetoothGattServer);
                        userType.AddEnumValue("BluetoothGattClient", scenter2.Enums.WidgetKind.BluetoothGattClient);
                        userType.AddEnumValue("WifiScan", scenter2.Enums.WidgetKind.WifiScan);
                        userType.AddEnumValue("SocketConnections", scenter2.Enums.WidgetKind.SocketConnections);
                        userType.AddEnumValue("MqttConnection", scenter2.Enums.WidgetKind.MqttConnection);
                        userType.AddEnumValue("WifiApConfig", scenter2.Enums.WidgetKind.WifiApConfig);
                        userType.AddEnumValue("AtManual", scenter2.Enums.WidgetKind.AtManual);
                        userType.AddEnumValue("UserCommands", scenter2.Enums.WidgetKind.UserCommands);
                        userType.AddEnumValue("Scripting", scenter2.Enums.WidgetKind.Scripting);
                        userType.AddEnumValue("DebugLog", scenter2.Enums.WidgetKind.DebugLog);
                        userType.StaticInitializer = StaticInitializer_46_WidgetKind;
                        xamlType = userType;
                    }
                    break;

                case 47:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 48:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.MulticastDelegate"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_48_Action;
                        xamlType = userType;
                    }
                    break;

                case 49:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Delegate"));
                        userType.StaticInitializer = StaticInitializer_49_MulticastDelegate;
                        xamlType = userType;
                    }
                    break;

                case 50:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.StaticInitializer = StaticInitializer_50_Delegate;
                        xamlType = userType;
                    }
                    break;

                case 51:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 52:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_52_IRelayCommand;
                        xamlType = userType;
                    }
                    break;

                case 53:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.AddMemberName("ViewModel");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_53_WorkspacePage;
                        userType.StaticInitializer = StaticInitializer_53_WorkspacePage;
                        xamlType = userType;
                    }
                    break;

                case 54:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                        userType.SetIsReturnTypeStub();
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_54_WorkspaceViewModel;
                        xamlType = userType;
                    }
                    break;

                case 55:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_55_WorkspaceSelectionPage;
                        userType.StaticInitializer = StaticInitializer_55_WorkspaceSelectionPage;
                        xamlType = userType;
                    }
                    break;

                case 56:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_56_Byte;
                        xamlType = userType;
                    }
                    break;

                case 57:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Media.XamlCompositionBrushBase"));
                        userType.Activator = Activate_57_RadialGradientBrush;
                        userType.SetContentPropertyName("Microsoft.UI.Xaml.Media.RadialGradientBrush.GradientStops");
                        userType.AddMemberName("GradientStops");
                        userType.AddMemberName("Center");
                        userType.AddMemberName("GradientOrigin");
                        userType.AddMemberName("RadiusX");
                        userType.AddMemberName("RadiusY");
                        userType.AddMemberName("InterpolationSpace");
                        userType.AddMemberName("MappingMode");
                        userType.AddMemberName("SpreadMethod");
                        userType.StaticInitializer = StaticInitializer_57_RadialGradientBrush;
                        xamlType = userType;
                    }
                    break;

                case 58:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 59:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.CollectionAdd = VectorAdd_59_IObservableVector;
                        userType.StaticInitializer = StaticInitializer_59_IObservableVector;
                        xamlType = userType;
                    }
                    break;

                case 60:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 61:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 62:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Auto", Microsoft.UI.Composition.CompositionColorSpace.Auto);
                        userType.AddEnumValue("Hsl", Microsoft.UI.Composition.CompositionColorSpace.Hsl);
                        userType.AddEnumValue("Rgb", Microsoft.UI.Composition.CompositionColorSpace.Rgb);
                        userType.AddEnumValue("HslLinear", Microsoft.UI.Composition.CompositionColorSpace.HslLinear);
                        userType.AddEnumValue("RgbLinear", Microsoft.UI.Composition.CompositionColorSpace.RgbLinear);
                        userType.StaticInitializer = StaticInitializer_62_CompositionColorSpace;
                        xamlType = userType;
                    }
                    break;

                case 63:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 64:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 65:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 66:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_66_BlockFlyoutTypeToGlyphConverter;
                        userType.StaticInitializer = StaticInitializer_66_BlockFlyoutTypeToGlyphConverter;
                        xamlType = userType;
                    }
                    break;

                case 67:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_67_BluetoothConnectionStatusTextConverter;
                        userType.StaticInitializer = StaticInitializer_67_BluetoothConnectionStatusTextConverter;
                        xamlType = userType;
                    }
                    break;

                case 68:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_68_BoolNegationConverter;
                        userType.StaticInitializer = StaticInitializer_68_BoolNegationConverter;
                        xamlType = userType;
                    }
                    break;

                case 69:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_69_BoolToActiveConverter;
                        userType.StaticInitializer = StaticInitializer_69_BoolToActiveConverter;
                        xamlType = userType;
                    }
                    break;

                case 70:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_70_BoolToBluetoothDataModeConverter;
                        userType.StaticInitializer = StaticInitializer_70_BoolToBluetoothDataModeConverter;
                        xamlType = userType;
                    }
                    break;

                case 71:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_71_BoolToConnectedConverter;
                        userType.StaticInitializer = StaticInitializer_71_BoolToConnectedConverter;
                        xamlType = userType;
                    }
                    break;

                case 72:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_72_BoolToEnabledConverter;
                        userType.StaticInitializer = StaticInitializer_72_BoolToEnabledConverter;
                        xamlType = userType;
                    }
                    break;

                case 73:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_73_BoolToDirectionConverter;
                        userType.StaticInitializer = StaticInitializer_73_BoolToDirectionConverter;
                        xamlType = userType;
                    }
                    break;

                case 74:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_74_BoolToOpenConverter;
                        userType.StaticInitializer = StaticInitializer_74_BoolToOpenConverter;
                        xamlType = userType;
                    }
                    break;

                case 75:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_75_BoolToSelectedBrushConverter;
                        userType.StaticInitializer = StaticInitializer_75_BoolToSelectedBrushConverter;
                        xamlType = userType;
                    }
                    break;

                case 76:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_76_BoolToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_76_BoolToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 77:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_77_ByteArrayToHexConverter;
                        userType.StaticInitializer = StaticInitializer_77_ByteArrayToHexConverter;
                        xamlType = userType;
                    }
                    break;

                case 78:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.AddMemberName("Invert");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_78_CollectionEmptyToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_78_CollectionEmptyToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 79:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_79_ExpandCollapseIconConverter;
                        userType.StaticInitializer = StaticInitializer_79_ExpandCollapseIconConverter;
                        xamlType = userType;
                    }
                    break;

                case 80:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_80_ExpanderStateToGlyphConverter;
                        userType.StaticInitializer = StaticInitializer_80_ExpanderStateToGlyphConverter;
                        xamlType = userType;
                    }
                    break;

                case 81:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_81_FlashingInProgressToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_81_FlashingInProgressToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 82:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_82_FlashingStateToTextConverter;
                        userType.StaticInitializer = StaticInitializer_82_FlashingStateToTextConverter;
                        xamlType = userType;
                    }
                    break;

                case 83:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_83_HighlightToForegroundBrushConverter;
                        userType.StaticInitializer = StaticInitializer_83_HighlightToForegroundBrushConverter;
                        xamlType = userType;
                    }
                    break;

                case 84:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_84_IntToAuthenticationSuiteConverter;
                        userType.StaticInitializer = StaticInitializer_84_IntToAuthenticationSuiteConverter;
                        xamlType = userType;
                    }
                    break;

                case 85:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_85_IntToBluetoothModeConverter;
                        userType.StaticInitializer = StaticInitializer_85_IntToBluetoothModeConverter;
                        xamlType = userType;
                    }
                    break;

                case 86:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_86_IntToBluetoothScanTypeConverter;
                        userType.StaticInitializer = StaticInitializer_86_IntToBluetoothScanTypeConverter;
                        xamlType = userType;
                    }
                    break;

                case 87:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_87_IntToPercentStringConverter;
                        userType.StaticInitializer = StaticInitializer_87_IntToPercentStringConverter;
                        xamlType = userType;
                    }
                    break;

                case 88:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_88_IntToSecurityModeConverter;
                        userType.StaticInitializer = StaticInitializer_88_IntToSecurityModeConverter;
                        xamlType = userType;
                    }
                    break;

                case 89:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_89_InverseBoolToEnabledConverter;
                        userType.StaticInitializer = StaticInitializer_89_InverseBoolToEnabledConverter;
                        xamlType = userType;
                    }
                    break;

                case 90:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_90_InverseBoolToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_90_InverseBoolToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 91:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_91_NotNullToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_91_NotNullToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 92:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.AddMemberName("Invert");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_92_NullToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_92_NullToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 93:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_93_ProtocolToTextConverter;
                        userType.StaticInitializer = StaticInitializer_93_ProtocolToTextConverter;
                        xamlType = userType;
                    }
                    break;

                case 94:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_94_ScriptLineStatusToBrushConverter;
                        userType.StaticInitializer = StaticInitializer_94_ScriptLineStatusToBrushConverter;
                        xamlType = userType;
                    }
                    break;

                case 95:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_95_ScriptLineStatusToIconConverter;
                        userType.StaticInitializer = StaticInitializer_95_ScriptLineStatusToIconConverter;
                        xamlType = userType;
                    }
                    break;

                case 96:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_96_SelectedToBorderBrushConverter;
                        userType.StaticInitializer = StaticInitializer_96_SelectedToBorderBrushConverter;
                        xamlType = userType;
                    }
                    break;

                case 97:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_97_SelectedToBorderThicknessConverter;
                        userType.StaticInitializer = StaticInitializer_97_SelectedToBorderThicknessConverter;
                        xamlType = userType;
                    }
                    break;

                case 98:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_98_StringNotEmptyToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_98_StringNotEmptyToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 99:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_99_TimestampFormatConverter;
                        userType.StaticInitializer = StaticInitializer_99_TimestampFormatConverter;
                        xamlType = userType;
                    }
                    break;

                case 100:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_100_NotBlankToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_100_NotBlankToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 101:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_101_NotBlankToBoolConverter;
                        userType.StaticInitializer = StaticInitializer_101_NotBlankToBoolConverter;
                        xamlType = userType;
                    }
                    break;

                case 102:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_102_IntDoubleConverter;
                        userType.StaticInitializer = StaticInitializer_102_IntDoubleConverter;
                        xamlType = userType;
                    }
                    break;

                case 103:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_103_PathToUriConverter;
                        userType.StaticInitializer = StaticInitializer_103_PathToUriConverter;
                        xamlType = userType;
                    }
                    break;

                case 104:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_104_NullToCollapsedConverter;
                        userType.StaticInitializer = StaticInitializer_104_NullToCollapsedConverter;
                        xamlType = userType;
                    }
                    break;

                case 105:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_105_VersionToStringConverter;
                        userType.StaticInitializer = StaticInitializer_105_VersionToStringConverter;
                        xamlType = userType;
                    }
                    break;

                case 106:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_106_EnumToVisibilityConverter;
                        userType.StaticInitializer = StaticInitializer_106_EnumToVisibilityConverter;
                        xamlType = userType;
                    }
                    break;

                case 107:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_107_SeverityToBrushConverter;
                        userType.StaticInitializer = StaticInitializer_107_SeverityToBrushConverter;
                        xamlType = userType;
                    }
                    break;

                case 108:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                        userType.StaticInitializer = StaticInitializer_108_FontWeight;
                        xamlType = userType;
                    }
                    break;

                case 109:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_109_RightBlockBluetooth;
                        userType.StaticInitializer = StaticInitializer_109_RightBlockBluetooth;
                        xamlType = userType;
                    }
                    break;

                case 110:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_110_RightBlockBluetoothConnections;
                        userType.StaticInitializer = StaticInitializer_110_RightBlockBluetoothConnections;
                        xamlType = userType;
                    }
                    break;

                case 111:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_111_RightBlockBluetoothGattServer;
                        userType.StaticInitializer = StaticInitializer_111_RightBlockBluetoothGattServer;
                        xamlType = userType;
                    }
                    break;

                case 112:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_112_RightBlockMqttConnection;
                        userType.StaticInitializer = StaticInitializer_112_RightBlockMqttConnection;
                        xamlType = userType;
                    }
                    break;

                case 113:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"));
                        userType.Activator = Activate_113_ProgressBar;
                        userType.AddMemberName("IsIndeterminate");
                        userType.AddMemberName("ShowError");
                        userType.AddMemberName("ShowPaused");
                        userType.AddMemberName("TemplateSettings");
                        userType.StaticInitializer = StaticInitializer_113_ProgressBar;
                        xamlType = userType;
                    }
                    break;

                case 114:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 115:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_115_ProgressBarTemplateSettings;
                        xamlType = userType;
                    }
                    break;

                case 116:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_116_RightBlockOverview;
                        userType.StaticInitializer = StaticInitializer_116_RightBlockOverview;
                        xamlType = userType;
                    }
                    break;

                case 117:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_117_RightBlockSerialConnection;
                        userType.StaticInitializer = StaticInitializer_117_RightBlockSerialConnection;
                        xamlType = userType;
                    }
                    break;

                case 118:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_118_RightBlockSocketConnections;
                        userType.StaticInitializer = StaticInitializer_118_RightBlockSocketConnections;
                        xamlType = userType;
                    }
                    break;

                case 119:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_119_RightBlockWifiAccessPoint;
                        userType.StaticInitializer = StaticInitializer_119_RightBlockWifiAccessPoint;
                        xamlType = userType;
                    }
                    break;

                case 120:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_120_RightBlockWifiStation;
                        userType.StaticInitializer = StaticInitializer_120_RightBlockWifiStation;
                        xamlType = userType;
                    }
                    break;

                case 121:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userType.Activator = Activate_121_NumberBox;
                        userType.AddMemberName("Header");
                        userType.AddMemberName("Maximum");
                        userType.AddMemberName("Minimum");
                        userType.AddMemberName("PlaceholderText");
                        userType.AddMemberName("Value");
                        userType.AddMemberName("AcceptsExpression");
                        userType.AddMemberName("Description");
                        userType.AddMemberName("HeaderTemplate");
                        userType.AddMemberName("IsWrapEnabled");
                        userType.AddMemberName("LargeChange");
                        userType.AddMemberName("NumberFormatter");
                        userType.AddMemberName("PreventKeyboardDisplayOnProgrammaticFocus");
                        userType.AddMemberName("SelectionFlyout");
                        userType.AddMemberName("SelectionHighlightColor");
                        userType.AddMemberName("SmallChange");
                        userType.AddMemberName("SpinButtonPlacementMode");
                        userType.AddMemberName("Text");
                        userType.AddMemberName("TextReadingOrder");
                        userType.AddMemberName("ValidationMode");
                        userType.StaticInitializer = StaticInitializer_121_NumberBox;
                        xamlType = userType;
                    }
                    break;

                case 122:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 123:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_123_INumberFormatter2;
                        xamlType = userType;
                    }
                    break;

                case 124:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 125:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Hidden", Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Hidden);
                        userType.AddEnumValue("Compact", Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Compact);
                        userType.AddEnumValue("Inline", Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Inline);
                        userType.StaticInitializer = StaticInitializer_125_NumberBoxSpinButtonPlacementMode;
                        xamlType = userType;
                    }
                    break;

                case 126:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 127:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("InvalidInputOverwritten", Microsoft.UI.Xaml.Controls.NumberBoxValidationMode.InvalidInputOverwritten);
                        userType.AddEnumValue("Disabled", Microsoft.UI.Xaml.Controls.NumberBoxValidationMode.Disabled);
                        userType.StaticInitializer = StaticInitializer_127_NumberBoxValidationMode;
                        xamlType = userType;
                    }
                    break;

                case 128:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog"));
                        userType.AddMemberName("FormViewModel");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_128_AddMqttConnectionDialog;
                        userType.StaticInitializer = StaticInitializer_128_AddMqttConnectionDialog;
                        xamlType = userType;
                    }
                    break;

                case 129:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 130:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                        userType.SetIsReturnTypeStub();
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_130_AddMqttConnectionViewModel;
                        xamlType = userType;
                    }
                    break;

                case 131:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog"));
                        userType.AddMemberName("FormViewModel");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_131_AddSocketConnectionDialog;
                        userType.StaticInitializer = StaticInitializer_131_AddSocketConnectionDialog;
                        xamlType = userType;
                    }
                    break;

                case 132:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                        userType.SetIsReturnTypeStub();
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_132_AddSocketConnectionViewModel;
                        xamlType = userType;
                    }
                    break;

                case 133:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_133_EditStringDialog;
                        userType.StaticInitializer = StaticInitializer_133_EditStringDialog;
                        xamlType = userType;
                    }
                    break;

                case 134:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.AddMemberName("IsOpen");
                        userType.AddMemberName("Title");
                        userType.AddMemberName("Message");
                        userType.AddMemberName("ActionText");
                        userType.AddMemberName("ActionCommand");
                        userType.AddMemberName("Duration");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_134_SnackbarControl;
                        userType.StaticInitializer = StaticInitializer_134_SnackbarControl;
                        xamlType = userType;
                    }
                    break;

                case 135:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_135_ICommand;
                        xamlType = userType;
                    }
                    break;

                case 136:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.ValueType"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_136_TimeSpan;
                        xamlType = userType;
                    }
                    break;

                case 137:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog"));
                        userType.AddMemberName("FormViewModel");
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_137_SoftwareDownloadDialog;
                        xamlType = userType;
                    }
                    break;

                case 138:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                        userType.SetIsReturnTypeStub();
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_138_SoftwareDownloadViewModel;
                        xamlType = userType;
                    }
                    break;

                case 139:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                        userType.Activator = Activate_139_Expander;
                        userType.AddMemberName("IsExpanded");
                        userType.AddMemberName("Header");
                        userType.AddMemberName("ExpandDirection");
                        userType.AddMemberName("HeaderTemplate");
                        userType.AddMemberName("HeaderTemplateSelector");
                        userType.AddMemberName("TemplateSettings");
                        userType.StaticInitializer = StaticInitializer_139_Expander;
                        xamlType = userType;
                    }
                    break;

                case 140:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Down", Microsoft.UI.Xaml.Controls.ExpandDirection.Down);
                        userType.AddEnumValue("Up", Microsoft.UI.Xaml.Controls.ExpandDirection.Up);
                        userType.StaticInitializer = StaticInitializer_140_ExpandDirection;
                        xamlType = userType;
                    }
                    break;

                case 141:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_141_ExpanderTemplateSettings;
                        xamlType = userType;
                    }
                    break;

                case 142:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.AddMemberName("Command");
                        userType.StaticInitializer = StaticInitializer_142_PointerPressedBehavior;
                        xamlType = userType;
                    }
                    break;

                case 143:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.AddMemberName("Behaviors");
                        userType.StaticInitializer = StaticInitializer_143_Interaction;
                        xamlType = userType;
                    }
                    break;

                case 144:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                        userType.SetIsReturnTypeStub();
                        userType.CollectionAdd = VectorAdd_144_BehaviorCollection;
                        userType.StaticInitializer = StaticInitializer_144_BehaviorCollection;
                        xamlType = userType;
                    }
                    break;

                case 145:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 146:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Behavior`1<Microsoft.UI.Xaml.Controls.Button>"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_146_DynamicMenuFlyoutBehavior;
                        userType.AddMemberName("MenuItemsSource");
                        userType.StaticInitializer = StaticInitializer_146_DynamicMenuFlyoutBehavior;
                        xamlType = userType;
                    }
                    break;

                case 147:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Behavior"));
                        userType.AddMemberName("AssociatedObject");
                        userType.StaticInitializer = StaticInitializer_147_Behavior;
                        xamlType = userType;
                    }
                    break;

                case 148:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.AddMemberName("AssociatedObject");
                        userType.StaticInitializer = StaticInitializer_148_Behavior;
                        xamlType = userType;
                    }
                    break;

                case 149:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_149_IEnumerable;
                        xamlType = userType;
                    }
                    break;

                case 150:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userType.Activator = Activate_150_TabView;
                        userType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.TabView.TabItems");
                        userType.AddMemberName("TabItems");
                        userType.AddMemberName("IsAddTabButtonVisible");
                        userType.AddMemberName("SelectedIndex");
                        userType.AddMemberName("AddTabButtonCommand");
                        userType.AddMemberName("AddTabButtonCommandParameter");
                        userType.AddMemberName("AllowDropTabs");
                        userType.AddMemberName("CanDragTabs");
                        userType.AddMemberName("CanReorderTabs");
                        userType.AddMemberName("CanTearOutTabs");
                        userType.AddMemberName("CloseButtonOverlayMode");
                        userType.AddMemberName("SelectedItem");
                        userType.AddMemberName("TabItemTemplate");
                        userType.AddMemberName("TabItemTemplateSelector");
                        userType.AddMemberName("TabItemsSource");
                        userType.AddMemberName("TabStripFooter");
                        userType.AddMemberName("TabStripFooterTemplate");
                        userType.AddMemberName("TabStripHeader");
                        userType.AddMemberName("TabStripHeaderTemplate");
                        userType.AddMemberName("TabWidthMode");
                        userType.StaticInitializer = StaticInitializer_150_TabView;
                        xamlType = userType;
                    }
                    break;

                case 151:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Auto", Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.Auto);
                        userType.AddEnumValue("OnPointerOver", Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.OnPointerOver);
                        userType.AddEnumValue("Always", Microsoft.UI.Xaml.Controls.TabViewCloseButtonOverlayMode.Always);
                        userType.StaticInitializer = StaticInitializer_151_TabViewCloseButtonOverlayMode;
                        xamlType = userType;
                    }
                    break;

                case 152:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("Equal", Microsoft.UI.Xaml.Controls.TabViewWidthMode.Equal);
                        userType.AddEnumValue("SizeToContent", Microsoft.UI.Xaml.Controls.TabViewWidthMode.SizeToContent);
                        userType.AddEnumValue("Compact", Microsoft.UI.Xaml.Controls.TabViewWidthMode.Compact);
                        userType.StaticInitializer = StaticInitializer_152_TabViewWidthMode;
                        xamlType = userType;
                    }
                    break;

                case 153:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListViewItem"));
                        userType.Activator = Activate_153_TabViewItem;
                        userType.AddMemberName("Header");
                        userType.AddMemberName("IsClosable");
                        userType.AddMemberName("HeaderTemplate");
                        userType.AddMemberName("IconSource");
                        userType.AddMemberName("TabViewTemplateSettings");
                        userType.StaticInitializer = StaticInitializer_153_TabViewItem;
                        xamlType = userType;
                    }
                    break;

                case 154:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 155:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 156:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_156_TabViewItemTemplateSettings;
                        xamlType = userType;
                    }
                    break;

                case 157:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_157_HelpTabView;
                        userType.StaticInitializer = StaticInitializer_157_HelpTabView;
                        xamlType = userType;
                    }
                    break;

                case 158:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_158_GeneralTabView;
                        userType.StaticInitializer = StaticInitializer_158_GeneralTabView;
                        xamlType = userType;
                    }
                    break;

                case 159:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_159_DetailsTabView;
                        userType.StaticInitializer = StaticInitializer_159_DetailsTabView;
                        xamlType = userType;
                    }
                    break;

                case 160:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userType.Activator = Activate_160_ProgressRing;
                        userType.AddMemberName("IsActive");
                        userType.AddMemberName("IsIndeterminate");
                        userType.AddMemberName("Maximum");
                        userType.AddMemberName("Minimum");
                        userType.AddMemberName("TemplateSettings");
                        userType.AddMemberName("Value");
                        userType.StaticInitializer = StaticInitializer_160_ProgressRing;
                        xamlType = userType;
                    }
                    break;

                case 161:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_161_ProgressRingTemplateSettings;
                        xamlType = userType;
                    }
                    break;

                case 162:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.AddMemberName("Title");
                        userType.AddMemberName("Status");
                        userType.AddMemberName("HasStatus");
                        userType.AddMemberName("StatusVisibility");
                        userType.AddMemberName("InnerContent");
                        userType.SetIsLocalType();
                        userType.Activator = Activate_162_WidgetShell;
                        userType.StaticInitializer = StaticInitializer_162_WidgetShell;
                        xamlType = userType;
                    }
                    break;

                case 163:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 164:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                        userType.Activator = Activate_164_TreeView;
                        userType.AddMemberName("ItemsSource");
                        userType.AddMemberName("SelectionMode");
                        userType.AddMemberName("CanDragItems");
                        userType.AddMemberName("CanReorderItems");
                        userType.AddMemberName("ItemContainerStyle");
                        userType.AddMemberName("ItemContainerStyleSelector");
                        userType.AddMemberName("ItemContainerTransitions");
                        userType.AddMemberName("ItemTemplate");
                        userType.AddMemberName("ItemTemplateSelector");
                        userType.AddMemberName("RootNodes");
                        userType.AddMemberName("SelectedItem");
                        userType.AddMemberName("SelectedItems");
                        userType.AddMemberName("SelectedNode");
                        userType.AddMemberName("SelectedNodes");
                        userType.StaticInitializer = StaticInitializer_164_TreeView;
                        xamlType = userType;
                    }
                    break;

                case 165:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("None", Microsoft.UI.Xaml.Controls.TreeViewSelectionMode.None);
                        userType.AddEnumValue("Single", Microsoft.UI.Xaml.Controls.TreeViewSelectionMode.Single);
                        userType.AddEnumValue("Multiple", Microsoft.UI.Xaml.Controls.TreeViewSelectionMode.Multiple);
                        userType.StaticInitializer = StaticInitializer_165_TreeViewSelectionMode;
                        xamlType = userType;
                    }
                    break;

                case 166:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 167:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, null);
                        userType.SetIsReturnTypeStub();
                        userType.CollectionAdd = VectorAdd_167_IList;
                        userType.StaticInitializer = StaticInitializer_167_IList;
                        xamlType = userType;
                    }
                    break;

                case 168:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.Activator = Activate_168_TreeViewNode;
                        userType.AddMemberName("Children");
                        userType.AddMemberName("Content");
                        userType.AddMemberName("Depth");
                        userType.AddMemberName("HasChildren");
                        userType.AddMemberName("HasUnrealizedChildren");
                        userType.AddMemberName("IsExpanded");
                        userType.AddMemberName("Parent");
                        userType.SetIsBindable();
                        userType.StaticInitializer = StaticInitializer_168_TreeViewNode;
                        xamlType = userType;
                    }
                    break;

                case 169:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_169_AtCommandBrowserWidget;
                        xamlType = userType;
                    }
                    break;

                case 170:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_170_BluetoothConfigurationWidget;
                        xamlType = userType;
                    }
                    break;

                case 171:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger"));
                        userType.Activator = Activate_171_EventTriggerBehavior;
                        userType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                        userType.AddMemberName("EventName");
                        userType.AddMemberName("SourceObject");
                        userType.StaticInitializer = StaticInitializer_171_EventTriggerBehavior;
                        xamlType = userType;
                    }
                    break;

                case 172:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Behavior"));
                        userType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                        userType.AddMemberName("Actions");
                        userType.StaticInitializer = StaticInitializer_172_Trigger;
                        xamlType = userType;
                    }
                    break;

                case 173:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                        userType.SetIsReturnTypeStub();
                        userType.CollectionAdd = VectorAdd_173_ActionCollection;
                        userType.StaticInitializer = StaticInitializer_173_ActionCollection;
                        xamlType = userType;
                    }
                    break;

                case 174:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.Activator = Activate_174_InvokeCommandAction;
                        userType.AddMemberName("Command");
                        userType.AddMemberName("CommandParameter");
                        userType.AddMemberName("InputConverter");
                        userType.AddMemberName("InputConverterParameter");
                        userType.AddMemberName("InputConverterLanguage");
                        userType.StaticInitializer = StaticInitializer_174_InvokeCommandAction;
                        xamlType = userType;
                    }
                    break;

                case 175:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 176:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_176_BluetoothConnectionsWidget;
                        xamlType = userType;
                    }
                    break;

                case 177:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_177_BluetoothGattClientWidget;
                        xamlType = userType;
                    }
                    break;

                case 178:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_178_BluetoothGattServerWidget;
                        xamlType = userType;
                    }
                    break;

                case 179:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_179_BluetoothConnectWizard;
                        userType.StaticInitializer = StaticInitializer_179_BluetoothConnectWizard;
                        xamlType = userType;
                    }
                    break;

                case 180:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.AddMemberName("ViewModel");
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_180_BluetoothScanWidget;
                        xamlType = userType;
                    }
                    break;

                case 181:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("scenter2.ViewModels.WidgetViewModel"));
                        userType.SetIsReturnTypeStub();
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_181_BluetoothScanWidgetViewModel;
                        xamlType = userType;
                    }
                    break;

                case 182:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("scenter2.ViewModels.WidgetBaseViewModel"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_182_WidgetViewModel;
                        xamlType = userType;
                    }
                    break;

                case 183:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                        userType.Activator = Activate_183_ItemsRepeater;
                        userType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate");
                        userType.AddMemberName("ItemTemplate");
                        userType.AddMemberName("ItemsSource");
                        userType.AddMemberName("Layout");
                        userType.AddMemberName("Background");
                        userType.AddMemberName("HorizontalCacheLength");
                        userType.AddMemberName("ItemTransitionProvider");
                        userType.AddMemberName("ItemsSourceView");
                        userType.AddMemberName("VerticalCacheLength");
                        userType.StaticInitializer = StaticInitializer_183_ItemsRepeater;
                        xamlType = userType;
                    }
                    break;

                case 184:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                        userType.AddMemberName("IndexBasedLayoutOrientation");
                        userType.StaticInitializer = StaticInitializer_184_Layout;
                        xamlType = userType;
                    }
                    break;

                case 185:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 186:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_186_ItemCollectionTransitionProvider;
                        xamlType = userType;
                    }
                    break;

                case 187:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsReturnTypeStub();
                        userType.StaticInitializer = StaticInitializer_187_ItemsSourceView;
                        xamlType = userType;
                    }
                    break;

                case 188:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.VirtualizingLayout"));
                        userType.Activator = Activate_188_StackLayout;
                        userType.AddMemberName("Orientation");
                        userType.AddMemberName("Spacing");
                        userType.StaticInitializer = StaticInitializer_188_StackLayout;
                        xamlType = userType;
                    }
                    break;

                case 189:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Layout"));
                        userType.Activator = Activate_189_VirtualizingLayout;
                        userType.StaticInitializer = StaticInitializer_189_VirtualizingLayout;
                        xamlType = userType;
                    }
                    break;

                case 190:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType typeInfo;
                        typeInfo = new global::scenter.s_center2_XamlTypeInfo.XamlSystemBaseType(typeName, type);
                        xamlType = typeInfo;
                    }
                    break;

                case 191:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("System.Enum"));
                        userType.AddEnumValue("None", Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.None);
                        userType.AddEnumValue("TopToBottom", Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.TopToBottom);
                        userType.AddEnumValue("LeftToRight", Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.LeftToRight);
                        userType.StaticInitializer = StaticInitializer_191_IndexBasedLayoutOrientation;
                        xamlType = userType;
                    }
                    break;

                case 192:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_192_DebugLogWidget;
                        xamlType = userType;
                    }
                    break;

                case 193:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_193_MqttConnectionWidget;
                        xamlType = userType;
                    }
                    break;

                case 194:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_194_SocketConnectionsWidget;
                        xamlType = userType;
                    }
                    break;

                case 195:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.AddMemberName("EnterCommand");
                        userType.StaticInitializer = StaticInitializer_195_EnterKeyBehavior;
                        xamlType = userType;
                    }
                    break;

                case 196:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_196_TerminalWidget;
                        xamlType = userType;
                    }
                    break;

                case 197:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_197_UserDefinedCommandsWidget;
                        xamlType = userType;
                    }
                    break;

                case 198:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_198_WifiAccessPointConfigurationWidget;
                        xamlType = userType;
                    }
                    break;

                case 199:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_199_WifiConnectWizard;
                        userType.StaticInitializer = StaticInitializer_199_WifiConnectWizard;
                        xamlType = userType;
                    }
                    break;

                case 200:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.AddMemberName("ViewModel");
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_200_WifiScanWidget;
                        xamlType = userType;
                    }
                    break;

                case 201:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("scenter2.ViewModels.WidgetViewModel"));
                        userType.SetIsReturnTypeStub();
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_201_WifiScanWidgetViewModel;
                        xamlType = userType;
                    }
                    break;

                case 202:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_202_BluetoothConnectAclConnectedStep;
                        userType.StaticInitializer = StaticInitializer_202_BluetoothConnectAclConnectedStep;
                        xamlType = userType;
                    }
                    break;

                case 203:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_203_BluetoothConnectOverviewStep;
                        userType.StaticInitializer = StaticInitializer_203_BluetoothConnectOverviewStep;
                        xamlType = userType;
                    }
                    break;

                case 204:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_204_BluetoothConnectSpsConnectedStep;
                        userType.StaticInitializer = StaticInitializer_204_BluetoothConnectSpsConnectedStep;
                        xamlType = userType;
                    }
                    break;

                case 205:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                        userType.Activator = Activate_205_BluetoothConnectWizardStepTemplateSelector;
                        userType.AddMemberName("Step1Template");
                        userType.AddMemberName("Step2Template");
                        userType.AddMemberName("Step3Template");
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_205_BluetoothConnectWizardStepTemplateSelector;
                        xamlType = userType;
                    }
                    break;

                case 206:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Object"));
                        userType.SetIsLocalType();
                        userType.AddMemberName("BoundPassword");
                        userType.StaticInitializer = StaticInitializer_206_PasswordBoxHelper;
                        xamlType = userType;
                    }
                    break;

                case 207:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_207_WifiConnectAuthenticateStep;
                        userType.StaticInitializer = StaticInitializer_207_WifiConnectAuthenticateStep;
                        xamlType = userType;
                    }
                    break;

                case 208:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_208_WifiConnectConnectedStep;
                        userType.StaticInitializer = StaticInitializer_208_WifiConnectConnectedStep;
                        xamlType = userType;
                    }
                    break;

                case 209:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                        userType.SetIsLocalType();
                        userType.Activator = Activate_209_WifiConnectOverviewStep;
                        userType.StaticInitializer = StaticInitializer_209_WifiConnectOverviewStep;
                        xamlType = userType;
                    }
                    break;

                case 210:
                    {
                        global::scenter.s_center2_XamlTypeInfo.XamlUserType userType;
                        userType = new global::scenter.s_center2_XamlTypeInfo.XamlUserType(this, typeName, type, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                        userType.Activator = Activate_210_WifiConnectWizardStepTemplateSelector;
                        userType.AddMemberName("Step1Template");
                        userType.AddMemberName("Step2Template");
                        userType.AddMemberName("Step3Template");
                        userType.SetIsLocalType();
                        userType.StaticInitializer = StaticInitializer_210_WifiConnectWizardStepTemplateSelector;
                        xamlType = userType;
                    }
                    break;
            }
            return xamlType;
        }
    }
}
