namespace scenter2.Coms
{
    public class SerialPortInfo
    {
        public string PortName { get; set; } // COM3
        public string DisplayName { get; set; } // "STMicroelectronics STLink COM3"
        public string DeviceName { get; set; } // "STMicroelectronics STLink"
        public string DeviceId { get; set; } // Unique DeviceID for USB, etc.

        /// <summary>
        /// Argument order differs from property order: deviceName comes before displayName, and
        /// swapping them mislabels the ComboBox entry.
        /// </summary>
        public SerialPortInfo(string portName, string deviceName, string displayName, string deviceId)
        {
            PortName = portName;
            DeviceName = deviceName;
            DisplayName = displayName;
            DeviceId = deviceId;

        }

        public override string ToString()
        {
            return DisplayName; // Show this in the ComboBox
        }
    }
}
