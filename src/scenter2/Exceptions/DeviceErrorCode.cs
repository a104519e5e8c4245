using System.Runtime.Serialization;

namespace scenter2.Exceptions;

/// <summary>
/// Each EnumMember Value is the serialized text, so renaming a member keeps its wire name but
/// editing a Value changes it. Numbers are implicit from 0, so only append new members.
/// </summary>
public enum DeviceErrorCode
{
    /// <summary>
    /// 系統找不到指定的序列埠 (例如裝置被拔除)。
    /// </summary>
    [EnumMember(Value = @"Device_PortNotFound")]
    PortNotFound,

    /// <summary>
    /// 序列埠已被其他程式 (如終端機) 獨佔開啟。
    /// </summary>
    [EnumMember(Value = @"Device_PortBusy")]
    PortBusy,

    /// <summary>
    /// 沒有權限存取該序列埠。
    /// </summary>
    [EnumMember(Value = @"Device_AccessDenied")]
    AccessDenied,

    /// <summary>
    /// 操作逾時 (如發送指令後裝置未回應)。
    /// </summary>
    [EnumMember(Value = @"Device_Timeout")]
    Timeout,

    /// <summary>
    /// 未知的錯誤。
    /// </summary>
    [EnumMember(Value = @"Device_Unknown")]
    Unknown,

    /// <summary>參數無效(例如 AT 回應為空、Payload 超過協定上限)。</summary>
    [EnumMember(Value = @"Device_InvalidArgument")]
    InvalidArgument,

    /// <summary>在當前狀態下不允許此操作(例如尚未登入卻嘗試下指令、未開啟連線卻傳送資料)。</summary>
    [EnumMember(Value = @"Device_InvalidState")]
    InvalidState,
}
