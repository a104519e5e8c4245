#pragma warning disable 436 // Disables redefinition of types in third_party directory.

using System.Runtime.CompilerServices;

#nullable disable

namespace scenter.s_center2_XamlTypeInfo {
    internal partial class XamlTypeInfoProvider {
        private int LookupTypeIndexByName(string typeName) {
            if (this._typeNameTable == null) {
                this.InitTypeTables();
            }

            for (int i=0; i < this._typeNameTable.Length; i++) {
                if (string.CompareOrdinal(_typeNameTable[i], typeName) == 0) {
                    return i;
                }
            }

            // Type not found
            return -1;

        }

        private int LookupTypeIndexByType(global::System.Type type) {
            if (this._typeTable == null) {
                this.InitTypeTables();
            }

            for (int i=0; i < this._typeTable.Length; i++) {
                if (type == this._typeTable[i]) {
                    return i;
                }
            }
            // Type not found
            return -1;
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "0 : Microsoft.UI.Xaml.Controls.XamlControlsResources".
        /// </summary>
        private object Activate_0_XamlControlsResources() {
            
            return new global::Microsoft.UI.Xaml.Controls.XamlControlsResources();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "4 : Microsoft.UI.Xaml.Controls.WebView2".
        /// </summary>
        private object Activate_4_WebView2() {
            
            return new global::Microsoft.UI.Xaml.Controls.WebView2();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "10 : scenter2.Demo.Dice.Views.Web.DiceDemoView".
        /// </summary>
        private object Activate_10_DiceDemoView() {
            
            return new global::scenter2.Demo.Dice.Views.Web.DiceDemoView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "13 : Microsoft.UI.Xaml.Controls.NavigationView".
        /// </summary>
        private object Activate_13_NavigationView() {
            
            return new global::Microsoft.UI.Xaml.Controls.NavigationView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "31 : Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings".
        /// </summary>
        private object Activate_31_NavigationViewTemplateSettings() {
            
            return new global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "33 : scenter2.Views.RightSideBarView".
        /// </summary>
        private object Activate_33_RightSideBarView() {
            
            return new global::scenter2.Views.RightSideBarView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "34 : scenter2.Views.LeftSideBarView".
        /// </summary>
        private object Activate_34_LeftSideBarView() {
            
            return new global::scenter2.Views.LeftSideBarView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "35 : scenter2.MainPage".
        /// </summary>
        private object Activate_35_MainPage() {
            
            return new global::scenter2.MainPage();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "36 : scenter2.Pages.AddDebugLogPage".
        /// </summary>
        private object Activate_36_AddDebugLogPage() {
            
            return new global::scenter2.Pages.AddDebugLogPage();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "37 : scenter2.Pages.AddProductPage".
        /// </summary>
        private object Activate_37_AddProductPage() {
            
            return new global::scenter2.Pages.AddProductPage();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "38 : scenter2.Pages.SettingsPage".
        /// </summary>
        private object Activate_38_SettingsPage() {
            
            return new global::scenter2.Pages.SettingsPage();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "39 : scenter2.Views.WidgetCanvas".
        /// </summary>
        private object Activate_39_WidgetCanvas() {
            
            return new global::scenter2.Views.WidgetCanvas();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "42 : System.Collections.ObjectModel.ObservableCollection`1<scenter2.ViewModels.WidgetBaseViewModel>".
        /// </summary>
        private object Activate_42_ObservableCollection() {
            
            return new global::System.Collections.ObjectModel.ObservableCollection<scenter2.ViewModels.WidgetBaseViewModel>();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "43 : System.Collections.ObjectModel.Collection`1<scenter2.ViewModels.WidgetBaseViewModel>".
        /// </summary>
        private object Activate_43_Collection() {
            
            return new global::System.Collections.ObjectModel.Collection<scenter2.ViewModels.WidgetBaseViewModel>();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "53 : scenter2.Pages.WorkspacePage".
        /// </summary>
        private object Activate_53_WorkspacePage() {
            
            return new global::scenter2.Pages.WorkspacePage();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "55 : scenter2.Pages.WorkspaceSelectionPage".
        /// </summary>
        private object Activate_55_WorkspaceSelectionPage() {
            
            return new global::scenter2.Pages.WorkspaceSelectionPage();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "57 : Microsoft.UI.Xaml.Media.RadialGradientBrush".
        /// </summary>
        private object Activate_57_RadialGradientBrush() {
            
            return new global::Microsoft.UI.Xaml.Media.RadialGradientBrush();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "66 : scenter2.Converters.BlockFlyoutTypeToGlyphConverter".
        /// </summary>
        private object Activate_66_BlockFlyoutTypeToGlyphConverter() {
            
            return new global::scenter2.Converters.BlockFlyoutTypeToGlyphConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "67 : scenter2.Converters.BluetoothConnectionStatusTextConverter".
        /// </summary>
        private object Activate_67_BluetoothConnectionStatusTextConverter() {
            
            return new global::scenter2.Converters.BluetoothConnectionStatusTextConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "68 : scenter2.Converters.BoolNegationConverter".
        /// </summary>
        private object Activate_68_BoolNegationConverter() {
            
            return new global::scenter2.Converters.BoolNegationConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "69 : scenter2.Converters.BoolToActiveConverter".
        /// </summary>
        private object Activate_69_BoolToActiveConverter() {
            
            return new global::scenter2.Converters.BoolToActiveConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "70 : scenter2.Converters.BoolToBluetoothDataModeConverter".
        /// </summary>
        private object Activate_70_BoolToBluetoothDataModeConverter() {
            
            return new global::scenter2.Converters.BoolToBluetoothDataModeConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "71 : scenter2.Converters.BoolToConnectedConverter".
        /// </summary>
        private object Activate_71_BoolToConnectedConverter() {
            
            return new global::scenter2.Converters.BoolToConnectedConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "72 : scenter2.Converters.BoolToEnabledConverter".
        /// </summary>
        private object Activate_72_BoolToEnabledConverter() {
            
            return new global::scenter2.Converters.BoolToEnabledConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "73 : scenter2.Converters.BoolToDirectionConverter".
        /// </summary>
        private object Activate_73_BoolToDirectionConverter() {
            
            return new global::scenter2.Converters.BoolToDirectionConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "74 : scenter2.Converters.BoolToOpenConverter".
        /// </summary>
        private object Activate_74_BoolToOpenConverter() {
            
            return new global::scenter2.Converters.BoolToOpenConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "75 : scenter2.Converters.BoolToSelectedBrushConverter".
        /// </summary>
        private object Activate_75_BoolToSelectedBrushConverter() {
            
            return new global::scenter2.Converters.BoolToSelectedBrushConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "76 : scenter2.Converters.BoolToVisibilityConverter".
        /// </summary>
        private object Activate_76_BoolToVisibilityConverter() {
            
            return new global::scenter2.Converters.BoolToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "77 : scenter2.Converters.ByteArrayToHexConverter".
        /// </summary>
        private object Activate_77_ByteArrayToHexConverter() {
            
            return new global::scenter2.Converters.ByteArrayToHexConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "78 : scenter2.Converters.CollectionEmptyToVisibilityConverter".
        /// </summary>
        private object Activate_78_CollectionEmptyToVisibilityConverter() {
            
            return new global::scenter2.Converters.CollectionEmptyToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "79 : scenter2.Converters.ExpandCollapseIconConverter".
        /// </summary>
        private object Activate_79_ExpandCollapseIconConverter() {
            
            return new global::scenter2.Converters.ExpandCollapseIconConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "80 : scenter2.Converters.ExpanderStateToGlyphConverter".
        /// </summary>
        private object Activate_80_ExpanderStateToGlyphConverter() {
            
            return new global::scenter2.Converters.ExpanderStateToGlyphConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "81 : scenter2.Converters.FlashingInProgressToVisibilityConverter".
        /// </summary>
        private object Activate_81_FlashingInProgressToVisibilityConverter() {
            
            return new global::scenter2.Converters.FlashingInProgressToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "82 : scenter2.Converters.FlashingStateToTextConverter".
        /// </summary>
        private object Activate_82_FlashingStateToTextConverter() {
            
            return new global::scenter2.Converters.FlashingStateToTextConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "83 : scenter2.Converters.HighlightToForegroundBrushConverter".
        /// </summary>
        private object Activate_83_HighlightToForegroundBrushConverter() {
            
            return new global::scenter2.Converters.HighlightToForegroundBrushConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "84 : scenter2.Converters.IntToAuthenticationSuiteConverter".
        /// </summary>
        private object Activate_84_IntToAuthenticationSuiteConverter() {
            
            return new global::scenter2.Converters.IntToAuthenticationSuiteConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "85 : scenter2.Converters.IntToBluetoothModeConverter".
        /// </summary>
        private object Activate_85_IntToBluetoothModeConverter() {
            
            return new global::scenter2.Converters.IntToBluetoothModeConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "86 : scenter2.Converters.IntToBluetoothScanTypeConverter".
        /// </summary>
        private object Activate_86_IntToBluetoothScanTypeConverter() {
            
            return new global::scenter2.Converters.IntToBluetoothScanTypeConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "87 : scenter2.Converters.IntToPercentStringConverter".
        /// </summary>
        private object Activate_87_IntToPercentStringConverter() {
            
            return new global::scenter2.Converters.IntToPercentStringConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "88 : scenter2.Converters.IntToSecurityModeConverter".
        /// </summary>
        private object Activate_88_IntToSecurityModeConverter() {
            
            return new global::scenter2.Converters.IntToSecurityModeConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "89 : scenter2.Converters.InverseBoolToEnabledConverter".
        /// </summary>
        private object Activate_89_InverseBoolToEnabledConverter() {
            
            return new global::scenter2.Converters.InverseBoolToEnabledConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "90 : scenter2.Converters.InverseBoolToVisibilityConverter".
        /// </summary>
        private object Activate_90_InverseBoolToVisibilityConverter() {
            
            return new global::scenter2.Converters.InverseBoolToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "91 : scenter2.Converters.NotNullToVisibilityConverter".
        /// </summary>
        private object Activate_91_NotNullToVisibilityConverter() {
            
            return new global::scenter2.Converters.NotNullToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "92 : scenter2.Converters.NullToVisibilityConverter".
        /// </summary>
        private object Activate_92_NullToVisibilityConverter() {
            
            return new global::scenter2.Converters.NullToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "93 : scenter2.Converters.ProtocolToTextConverter".
        /// </summary>
        private object Activate_93_ProtocolToTextConverter() {
            
            return new global::scenter2.Converters.ProtocolToTextConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "94 : scenter2.Converters.ScriptLineStatusToBrushConverter".
        /// </summary>
        private object Activate_94_ScriptLineStatusToBrushConverter() {
            
            return new global::scenter2.Converters.ScriptLineStatusToBrushConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "95 : scenter2.Converters.ScriptLineStatusToIconConverter".
        /// </summary>
        private object Activate_95_ScriptLineStatusToIconConverter() {
            
            return new global::scenter2.Converters.ScriptLineStatusToIconConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "96 : scenter2.Converters.SelectedToBorderBrushConverter".
        /// </summary>
        private object Activate_96_SelectedToBorderBrushConverter() {
            
            return new global::scenter2.Converters.SelectedToBorderBrushConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "97 : scenter2.Converters.SelectedToBorderThicknessConverter".
        /// </summary>
        private object Activate_97_SelectedToBorderThicknessConverter() {
            
            return new global::scenter2.Converters.SelectedToBorderThicknessConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "98 : scenter2.Converters.StringNotEmptyToVisibilityConverter".
        /// </summary>
        private object Activate_98_StringNotEmptyToVisibilityConverter() {
            
            return new global::scenter2.Converters.StringNotEmptyToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "99 : scenter2.Converters.TimestampFormatConverter".
        /// </summary>
        private object Activate_99_TimestampFormatConverter() {
            
            return new global::scenter2.Converters.TimestampFormatConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "100 : scenter2.Converters.NotBlankToVisibilityConverter".
        /// </summary>
        private object Activate_100_NotBlankToVisibilityConverter() {
            
            return new global::scenter2.Converters.NotBlankToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "101 : scenter2.Converters.NotBlankToBoolConverter".
        /// </summary>
        private object Activate_101_NotBlankToBoolConverter() {
            
            return new global::scenter2.Converters.NotBlankToBoolConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "102 : scenter2.Converters.IntDoubleConverter".
        /// </summary>
        private object Activate_102_IntDoubleConverter() {
            
            return new global::scenter2.Converters.IntDoubleConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "103 : scenter2.Converters.PathToUriConverter".
        /// </summary>
        private object Activate_103_PathToUriConverter() {
            
            return new global::scenter2.Converters.PathToUriConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "104 : scenter2.Converters.NullToCollapsedConverter".
        /// </summary>
        private object Activate_104_NullToCollapsedConverter() {
            
            return new global::scenter2.Converters.NullToCollapsedConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "105 : scenter2.Converters.VersionToStringConverter".
        /// </summary>
        private object Activate_105_VersionToStringConverter() {
            
            return new global::scenter2.Converters.VersionToStringConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "106 : scenter2.Converters.EnumToVisibilityConverter".
        /// </summary>
        private object Activate_106_EnumToVisibilityConverter() {
            
            return new global::scenter2.Converters.EnumToVisibilityConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "107 : scenter2.Converters.SeverityToBrushConverter".
        /// </summary>
        private object Activate_107_SeverityToBrushConverter() {
            
            return new global::scenter2.Converters.SeverityToBrushConverter();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "109 : scenter2.Views.Blocks.RightBlockBluetooth".
        /// </summary>
        private object Activate_109_RightBlockBluetooth() {
            
            return new global::scenter2.Views.Blocks.RightBlockBluetooth();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "110 : scenter2.Views.Blocks.RightBlockBluetoothConnections".
        /// </summary>
        private object Activate_110_RightBlockBluetoothConnections() {
            
            return new global::scenter2.Views.Blocks.RightBlockBluetoothConnections();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "111 : scenter2.Views.Blocks.RightBlockBluetoothGattServer".
        /// </summary>
        private object Activate_111_RightBlockBluetoothGattServer() {
            
            return new global::scenter2.Views.Blocks.RightBlockBluetoothGattServer();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "112 : scenter2.Views.Blocks.RightBlockMqttConnection".
        /// </summary>
        private object Activate_112_RightBlockMqttConnection() {
            
            return new global::scenter2.Views.Blocks.RightBlockMqttConnection();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "113 : Microsoft.UI.Xaml.Controls.ProgressBar".
        /// </summary>
        private object Activate_113_ProgressBar() {
            
            return new global::Microsoft.UI.Xaml.Controls.ProgressBar();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "116 : scenter2.Views.Blocks.RightBlockOverview".
        /// </summary>
        private object Activate_116_RightBlockOverview() {
            
            return new global::scenter2.Views.Blocks.RightBlockOverview();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "117 : scenter2.Views.Blocks.RightBlockSerialConnection".
        /// </summary>
        private object Activate_117_RightBlockSerialConnection() {
            
            return new global::scenter2.Views.Blocks.RightBlockSerialConnection();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "118 : scenter2.Views.Blocks.RightBlockSocketConnections".
        /// </summary>
        private object Activate_118_RightBlockSocketConnections() {
            
            return new global::scenter2.Views.Blocks.RightBlockSocketConnections();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "119 : scenter2.Views.Blocks.RightBlockWifiAccessPoint".
        /// </summary>
        private object Activate_119_RightBlockWifiAccessPoint() {
            
            return new global::scenter2.Views.Blocks.RightBlockWifiAccessPoint();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "120 : scenter2.Views.Blocks.RightBlockWifiStation".
        /// </summary>
        private object Activate_120_RightBlockWifiStation() {
            
            return new global::scenter2.Views.Blocks.RightBlockWifiStation();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "121 : Microsoft.UI.Xaml.Controls.NumberBox".
        /// </summary>
        private object Activate_121_NumberBox() {
            
            return new global::Microsoft.UI.Xaml.Controls.NumberBox();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "128 : scenter2.Views.Controls.AddMqttConnectionDialog".
        /// </summary>
        private object Activate_128_AddMqttConnectionDialog() {
            
            return new global::scenter2.Views.Controls.AddMqttConnectionDialog();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "130 : scenter2.ViewModels.AddMqttConnectionViewModel".
        /// </summary>
        private object Activate_130_AddMqttConnectionViewModel() {
            
            return new global::scenter2.ViewModels.AddMqttConnectionViewModel();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "131 : scenter2.Views.Controls.AddSocketConnectionDialog".
        /// </summary>
        private object Activate_131_AddSocketConnectionDialog() {
            
            return new global::scenter2.Views.Controls.AddSocketConnectionDialog();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "132 : scenter2.ViewModels.AddSocketConnectionViewModel".
        /// </summary>
        private object Activate_132_AddSocketConnectionViewModel() {
            
            return new global::scenter2.ViewModels.AddSocketConnectionViewModel();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "133 : scenter2.Views.Controls.EditStringDialog".
        /// </summary>
        private object Activate_133_EditStringDialog() {
            
            return new global::scenter2.Views.Controls.EditStringDialog();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "134 : scenter2.Views.Controls.SnackbarControl".
        /// </summary>
        private object Activate_134_SnackbarControl() {
            
            return new global::scenter2.Views.Controls.SnackbarControl();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "139 : Microsoft.UI.Xaml.Controls.Expander".
        /// </summary>
        private object Activate_139_Expander() {
            
            return new global::Microsoft.UI.Xaml.Controls.Expander();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "144 : Microsoft.Xaml.Interactivity.BehaviorCollection".
        /// </summary>
        private object Activate_144_BehaviorCollection() {
            
            return new global::Microsoft.Xaml.Interactivity.BehaviorCollection();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "146 : scenter2.Behaviors.DynamicMenuFlyoutBehavior".
        /// </summary>
        private object Activate_146_DynamicMenuFlyoutBehavior() {
            
            return new global::scenter2.Behaviors.DynamicMenuFlyoutBehavior();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "150 : Microsoft.UI.Xaml.Controls.TabView".
        /// </summary>
        private object Activate_150_TabView() {
            
            return new global::Microsoft.UI.Xaml.Controls.TabView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "153 : Microsoft.UI.Xaml.Controls.TabViewItem".
        /// </summary>
        private object Activate_153_TabViewItem() {
            
            return new global::Microsoft.UI.Xaml.Controls.TabViewItem();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "156 : Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings".
        /// </summary>
        private object Activate_156_TabViewItemTemplateSettings() {
            
            return new global::Microsoft.UI.Xaml.Controls.TabViewItemTemplateSettings();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "157 : scenter2.Views.Tabs.HelpTabView".
        /// </summary>
        private object Activate_157_HelpTabView() {
            
            return new global::scenter2.Views.Tabs.HelpTabView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "158 : scenter2.Views.Tabs.GeneralTabView".
        /// </summary>
        private object Activate_158_GeneralTabView() {
            
            return new global::scenter2.Views.Tabs.GeneralTabView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "159 : scenter2.Views.Tabs.DetailsTabView".
        /// </summary>
        private object Activate_159_DetailsTabView() {
            
            return new global::scenter2.Views.Tabs.DetailsTabView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "160 : Microsoft.UI.Xaml.Controls.ProgressRing".
        /// </summary>
        private object Activate_160_ProgressRing() {
            
            return new global::Microsoft.UI.Xaml.Controls.ProgressRing();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "162 : scenter2.Views.WidgetShell".
        /// </summary>
        private object Activate_162_WidgetShell() {
            
            return new global::scenter2.Views.WidgetShell();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "164 : Microsoft.UI.Xaml.Controls.TreeView".
        /// </summary>
        private object Activate_164_TreeView() {
            
            return new global::Microsoft.UI.Xaml.Controls.TreeView();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "168 : Microsoft.UI.Xaml.Controls.TreeViewNode".
        /// </summary>
        private object Activate_168_TreeViewNode() {
            
            return new global::Microsoft.UI.Xaml.Controls.TreeViewNode();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "171 : Microsoft.Xaml.Interactivity.EventTriggerBehavior".
        /// </summary>
        private object Activate_171_EventTriggerBehavior() {
            
            return new global::Microsoft.Xaml.Interactivity.EventTriggerBehavior();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "173 : Microsoft.Xaml.Interactivity.ActionCollection".
        /// </summary>
        private object Activate_173_ActionCollection() {
            
            return new global::Microsoft.Xaml.Interactivity.ActionCollection();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "174 : Microsoft.Xaml.Interactivity.InvokeCommandAction".
        /// </summary>
        private object Activate_174_InvokeCommandAction() {
            
            return new global::Microsoft.Xaml.Interactivity.InvokeCommandAction();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "179 : scenter2.Views.Wizards.BluetoothConnectWizard".
        /// </summary>
        private object Activate_179_BluetoothConnectWizard() {
            
            return new global::scenter2.Views.Wizards.BluetoothConnectWizard();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "183 : Microsoft.UI.Xaml.Controls.ItemsRepeater".
        /// </summary>
        private object Activate_183_ItemsRepeater() {
            
            return new global::Microsoft.UI.Xaml.Controls.ItemsRepeater();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "186 : Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider".
        /// </summary>
        private object Activate_186_ItemCollectionTransitionProvider() {
            
            return new global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "188 : Microsoft.UI.Xaml.Controls.StackLayout".
        /// </summary>
        private object Activate_188_StackLayout() {
            
            return new global::Microsoft.UI.Xaml.Controls.StackLayout();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "189 : Microsoft.UI.Xaml.Controls.VirtualizingLayout".
        /// </summary>
        private object Activate_189_VirtualizingLayout() {
            
            return new global::Microsoft.UI.Xaml.Controls.VirtualizingLayout();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "199 : scenter2.Views.Wizards.WifiConnectWizard".
        /// </summary>
        private object Activate_199_WifiConnectWizard() {
            
            return new global::scenter2.Views.Wizards.WifiConnectWizard();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "202 : scenter2.Views.Wizards.BluetoothConnectAclConnectedStep".
        /// </summary>
        private object Activate_202_BluetoothConnectAclConnectedStep() {
            
            return new global::scenter2.Views.Wizards.BluetoothConnectAclConnectedStep();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "203 : scenter2.Views.Wizards.BluetoothConnectOverviewStep".
        /// </summary>
        private object Activate_203_BluetoothConnectOverviewStep() {
            
            return new global::scenter2.Views.Wizards.BluetoothConnectOverviewStep();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "204 : scenter2.Views.Wizards.BluetoothConnectSpsConnectedStep".
        /// </summary>
        private object Activate_204_BluetoothConnectSpsConnectedStep() {
            
            return new global::scenter2.Views.Wizards.BluetoothConnectSpsConnectedStep();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "205 : scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector".
        /// </summary>
        private object Activate_205_BluetoothConnectWizardStepTemplateSelector() {
            
            return new global::scenter2.Selectors.BluetoothConnectWizardStepTemplateSelector();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "207 : scenter2.Views.Wizards.WifiConnectAuthenticateStep".
        /// </summary>
        private object Activate_207_WifiConnectAuthenticateStep() {
            
            return new global::scenter2.Views.Wizards.WifiConnectAuthenticateStep();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "208 : scenter2.Views.Wizards.WifiConnectConnectedStep".
        /// </summary>
        private object Activate_208_WifiConnectConnectedStep() {
            
            return new global::scenter2.Views.Wizards.WifiConnectConnectedStep();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "209 : scenter2.Views.Wizards.WifiConnectOverviewStep".
        /// </summary>
        private object Activate_209_WifiConnectOverviewStep() {
            
            return new global::scenter2.Views.Wizards.WifiConnectOverviewStep();
        }

        /// <summary>
        /// Create() returns an instance of the indexed type. This creator method creates what XamlTraceInfo
        /// tables refer to as "210 : scenter2.Selectors.WifiConnectWizardStepTemplateSelector".
        /// </summary>
        private object Activate_210_WifiConnectWizardStepTemplateSelector() {
            
            return new global::scenter2.Selectors.WifiConnectWizardStepTemplateSelector();
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_0_XamlControlsResources() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_4_WebView2() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.WebView2).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_6_CoreWebView2() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Web.WebView2.Core.CoreWebView2).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_7_Color() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_8_ValueType() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_9_Uri() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Uri).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_10_DiceDemoView() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Demo.Dice.Views.Web.DiceDemoView).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_13_NavigationView() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationView).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_15_NavigationViewBackButtonVisible() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_16_Enum() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Enum).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_17_NavigationViewPaneDisplayMode() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_21_NavigationViewDisplayMode() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_22_IList() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::System.Object>).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_27_NavigationViewOverflowLabelMode() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_29_NavigationViewSelectionFollowsFocus() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_30_NavigationViewShoulderNavigationEnabled() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_31_NavigationViewTemplateSettings() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_33_RightSideBarView() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Views.RightSideBarView).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_34_LeftSideBarView() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Views.LeftSideBarView).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_35_MainPage() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.MainPage).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_36_AddDebugLogPage() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Pages.AddDebugLogPage).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_37_AddProductPage() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Pages.AddProductPage).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_38_SettingsPage() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Pages.SettingsPage).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_39_WidgetCanvas() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Views.WidgetCanvas).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_42_ObservableCollection() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::scenter2.ViewModels.WidgetBaseViewModel>).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_43_Collection() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::scenter2.ViewModels.WidgetBaseViewModel>).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_44_WidgetBaseViewModel() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.ViewModels.WidgetBaseViewModel).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_45_ObservableObject() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.ComponentModel.ObservableObject).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_46_WidgetKind() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Enums.WidgetKind).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_48_Action() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Action).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_49_MulticastDelegate() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.MulticastDelegate).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_50_Delegate() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Delegate).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_52_IRelayCommand() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.IRelayCommand).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_53_WorkspacePage() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Pages.WorkspacePage).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_54_WorkspaceViewModel() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.ViewModels.WorkspaceViewModel).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_55_WorkspaceSelectionPage() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Pages.WorkspaceSelectionPage).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_56_Byte() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Byte).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_57_RadialGradientBrush() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Media.RadialGradientBrush).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_59_IObservableVector() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.Foundation.Collections.IObservableVector<global::Microsoft.UI.Xaml.Media.GradientStop>).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_62_CompositionColorSpace() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Composition.CompositionColorSpace).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_66_BlockFlyoutTypeToGlyphConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BlockFlyoutTypeToGlyphConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_67_BluetoothConnectionStatusTextConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BluetoothConnectionStatusTextConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_68_BoolNegationConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolNegationConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_69_BoolToActiveConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToActiveConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_70_BoolToBluetoothDataModeConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToBluetoothDataModeConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_71_BoolToConnectedConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToConnectedConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_72_BoolToEnabledConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToEnabledConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_73_BoolToDirectionConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToDirectionConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_74_BoolToOpenConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToOpenConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_75_BoolToSelectedBrushConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToSelectedBrushConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_76_BoolToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.BoolToVisibilityConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_77_ByteArrayToHexConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.ByteArrayToHexConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_78_CollectionEmptyToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.CollectionEmptyToVisibilityConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_79_ExpandCollapseIconConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.ExpandCollapseIconConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_80_ExpanderStateToGlyphConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.ExpanderStateToGlyphConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_81_FlashingInProgressToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.FlashingInProgressToVisibilityConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_82_FlashingStateToTextConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.FlashingStateToTextConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_83_HighlightToForegroundBrushConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.HighlightToForegroundBrushConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_84_IntToAuthenticationSuiteConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.IntToAuthenticationSuiteConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_85_IntToBluetoothModeConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.IntToBluetoothModeConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_86_IntToBluetoothScanTypeConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.IntToBluetoothScanTypeConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_87_IntToPercentStringConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.IntToPercentStringConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_88_IntToSecurityModeConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.IntToSecurityModeConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_89_InverseBoolToEnabledConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.InverseBoolToEnabledConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_90_InverseBoolToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.InverseBoolToVisibilityConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_91_NotNullToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.NotNullToVisibilityConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_92_NullToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.NullToVisibilityConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_93_ProtocolToTextConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.ProtocolToTextConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_94_ScriptLineStatusToBrushConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.ScriptLineStatusToBrushConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_95_ScriptLineStatusToIconConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.ScriptLineStatusToIconConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_96_SelectedToBorderBrushConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.SelectedToBorderBrushConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_97_SelectedToBorderThicknessConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.SelectedToBorderThicknessConverter).TypeHandle);
        }

        /// <summary>
        /// StaticInitializer method resetting the type reference.
        /// </summary>
        private void StaticInitializer_98_StringNotEmptyToVisibilityConverter() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::scenter2.Converters.StringNotEmptyToVisibilityConverter).TypeHandle);
        }
    }
}
