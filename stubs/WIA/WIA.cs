// Stand-in for WIA (Windows Image Acquisition COM library), a scanner device interface that can't be had here.
// The one device it lists is the folder feed of the TWAIN stand-in (CymeVan.Twain.FeedFolder), when that folder exists.
using System.Collections.Generic;
using System.IO;

namespace WIA
{
    public enum WiaDeviceType { UnspecifiedDeviceType = 0, ScannerDeviceType = 1, CameraDeviceType = 2, VideoDeviceType = 3 }

    public class Property
    {
        private readonly object value;
        public Property(object value) { this.value = value; }
        public object get_Value() { return value; }
    }

    public class DeviceInfo
    {
        private readonly Dictionary<string, Property> props = new Dictionary<string, Property>();
        public DeviceInfo(WiaDeviceType type, string name) { Type = type; props["Name"] = new Property(name); }
        public WiaDeviceType Type { get; }
        public Dictionary<string, Property> Properties => props;
    }

    /// <summary>A COM-style collection: indexes start at 1.</summary>
    public class DeviceInfos
    {
        private readonly List<DeviceInfo> items = new List<DeviceInfo>();
        internal void Add(DeviceInfo d) { items.Add(d); }
        public int Count => items.Count;
        public DeviceInfo this[object index] => items[(int)index - 1];
    }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos { get; } = new DeviceInfos();

        public DeviceManager()
        {
            if (Directory.Exists(CymeVan.Twain.FeedFolder))
                DeviceInfos.Add(new DeviceInfo(WiaDeviceType.ScannerDeviceType, "Folder feed (" + CymeVan.Twain.FeedFolder + ")"));
        }
    }
}
