/*
 * Copies the trees folder to a new temporary folder, serves that copy from a local LedmDevice, and
 * reads the same DeviceInfo tree three ways: from the original folder, over loopback HTTP, and
 * through the USB0 port name. It then changes the asset number over the network and reads the tree
 * back, so only the copy is written to.
 */
using System;
using System.IO;
using Com.HP.HPXML;
using Stubs;

namespace Example
{
    /// <summary>
    /// Reads the example tree from its folder, over the network and over USB from the device
    /// stand-in, then changes it over the network and reads it again.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            string trees = Path.Combine(AppContext.BaseDirectory, "trees");
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            foreach (string file in Directory.GetFiles(trees, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(copy, Path.GetRelativePath(trees, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            using (LedmDevice device = new LedmDevice(copy))
            {
                string port = device.Port.ToString();
                // The USB stream classes look up the loopback port for port name USB0 in this
                // variable, so the Direct manager reaches the same server as the Network one.
                Environment.SetEnvironmentVariable("LEDM_USB_USB0", port);
                LedmObjectManager folder = new LedmObjectManager(trees, null, null);
                LedmObjectManager network = new LedmObjectManager(XmlObjectManager.ConnectionType.Network, "127.0.0.1", port);
                LedmObjectManager usb = new LedmObjectManager(XmlObjectManager.ConnectionType.Direct, "USB0", null);

                Console.WriteLine("File:    " + folder.GetTreeObject(typeof(DeviceInfo)));
                Console.WriteLine("Network: " + network.GetTreeObject(typeof(DeviceInfo)));
                Console.WriteLine("USB0:    " + usb.GetTreeObject(typeof(DeviceInfo)));

                DeviceInfo info = (DeviceInfo)network.GetTreeObject(typeof(DeviceInfo));
                info.AssetNumber = "A-0002";
                network.SetLedmObject(info, XmlObjectManager.SetType.Change);
                Console.WriteLine("Written: " + network.CurrentResponseCode + " " + network.CurrentResponseCodeMessage);
                Console.WriteLine("Network: " + network.GetTreeObject(typeof(DeviceInfo)));
            }
            // Runs after the device is disposed, which stops its listener.
            Directory.Delete(copy, true);
        }
    }
}
