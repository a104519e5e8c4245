/*
 * Builds a ProductViewModel from its id, names, port name and serial settings (baud rate, data
 * bits, parity, stop bits, flow control). It also takes the product's capabilities and a
 * requestSave callback that is handed to the product.
 */
using System;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Services
{
    /// <summary>
    /// ProductViewModel 的工廠服務介面。
    /// 實作於 Views 层。
    /// </summary>
    public interface IProductVmFactory
    {
        ProductViewModel Create(
            string id,
            string labeledName,
            string deviceName,
            string githubProductName,
            string portName,
            int baudRate,
            int dataBits,
            int parity,
            int stopBits,
            bool flowControl,
            string serialInfo,
            ProductCapabilities capabilities,
            Action requestSave);
    }
}
