/*
 * Describes one serial-attached product with port settings and their defaults, version and serial
 * text, and a capabilities object created with it so it starts non-null.
 */
using System;

namespace scenter2.Models
{
    public class Product
    {
        /// <summary>
        /// Each new instance gets a fresh GUID string; init-only, so it can be set only during
        /// construction or an object initializer.
        /// </summary>
        public string PersistentId { get; init; } = Guid.NewGuid().ToString();       
        public string LabeledName { get; set; }
        public string GithubProductName { get; set; }        
        public string Name { get; set; }
        public string PortName { get; set; }
        /// <summary>
        /// Defaults give 115200 baud, 8 data bits, 1 stop bit and Parity 0.
        /// </summary>
        public int BaudRate { get; set; } = 115200;
        public int DataBits { get; set; } = 8;
        public int StopBits { get; set; } = 1;
        public int Parity { get; set; }
        public bool FlowControl { get; set; } = false;
        public string SoftwareVersion { get; set; } = "N/A";
        public string SerialInfo { get; set; } = "N/A";
        public ProductCapabilities Capabilities { get; set; } = new();
    }

    public class ProductCapabilities
    {
        public bool SupportsBluetooth { get; set; } = false;
        public bool SupportsWifi { get; set; } = false;
        public bool IsFallback { get; set; } = false;
    }
}
