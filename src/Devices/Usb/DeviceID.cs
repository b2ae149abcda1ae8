namespace LanroVel.Devices.Usb
{
    /// <summary>
    /// The USB vendor/product pair one UsbCommand talks to.
    /// </summary>
    public class DeviceID
    {
        public int VendorId { get; private set; }
        public int ProductId { get; private set; }

        public DeviceID(int vendorId, int productId)
        {
            VendorId = vendorId;
            ProductId = productId;
        }
    }
}
