using System.Collections.Generic;
using System.Linq;

namespace LanroVel.Consts
{
    public static partial class USB
    {
        /// <summary>
        /// The model codes USBParameters.ModelValue knows, each mapped to itself as a model value.
        /// </summary>
        public static readonly Dictionary<ushort, int> ProductIds = new ushort[]
        {
            0x15, 0x10B, 0x33, 0x133, 0x2033, 0x2133, 0x37, 0x1014, 0x1114, 0x11, 0x1011, 0x12, 0x13,
            0x1005, 0x3006, 0x3406, 0x3008, 0x4308, 0x4008, 0x4108, 0x4708, 0x4208, 0x3005, 1, 0x101,
            0x201, 0x4408, 0x4508, 0xB0A0, 0xB3A0, 0xB7A0, 0xB1A0, 0xB4A0, 0xD008, 0x3308, 0xB5A0,
            0xC0A1, 0xC1A1, 0xC3A1, 0xC4A1, 0xB6A0, 0x4608, 0xC5A1, 0xC6A1, 0x40, 0x41, 0x42, 0x43,
            0x50, 0xB010, 0xB011, 0xB012, 0xB013, 0xB022, 0xB023, 0xB024, 0xB025, 0xB026
        }.ToDictionary(id => id, id => (int)id);

        /// <summary>
        /// Series key (as USBParameters names them) to the model codes of that series:
        /// 0 LogEt8, 1..3 the LogEt8 firmware groups, 4 RC17, 5 Tlog10, 6 Tlog100, 7 LogEt5.
        /// </summary>
        public static readonly Dictionary<int, List<int>> DeviceSeriesModelMap = new Dictionary<int, List<int>>
        {
            { 0, new List<int> { 12296, 13064, 16392, 16648, 16904, 17160, 17416, 17672, 17928, 18184 } },
            { 1, new List<int> { 16392 } },
            { 2, new List<int> { 16904 } },
            { 3, new List<int> { 17416 } },
            { 4, new List<int> { 17, 4113 } },
            { 5, new List<int> { 45072, 45073, 45074, 45075 } },
            { 6, new List<int> { 45216, 45472, 45984, 46240, 46496, 46752, 47008, 49313, 49569, 50081, 50337, 50593, 50849 } },
            { 7, new List<int> { 12293 } },
        };

        /// <summary>
        /// The USB vendor/product pairs of the loggers the program drives, one UsbCommand each.
        /// </summary>
        public static readonly List<LanroVel.Devices.Usb.DeviceID> SupportDevice = new List<LanroVel.Devices.Usb.DeviceID>
        {
            new LanroVel.Devices.Usb.DeviceID(0x0483, 0x5750),
            new LanroVel.Devices.Usb.DeviceID(0x10C4, 0xEA80),
        };
    }
}
