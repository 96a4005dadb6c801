// Stand-in for OpenNETCF.Desktop.Communication's RAPI, ActiveSync and the Windows Mobile collector.
// The device is the folder named by the RAPI_DEVICE environment variable; a path on the device,
// such as \Temp\dados.txt, is the same path under that folder.
using System;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
    public class RAPI
    {
        string folder;

        public bool Connected { get; private set; }

        /// <summary>
        /// waitForConnect is ignored here, unlike RAPI, which waits for a device when it is true.
        /// </summary>
        public void Connect(bool waitForConnect)
        {
            folder = Environment.GetEnvironmentVariable("RAPI_DEVICE");
            if (!Directory.Exists(folder))
            {
                throw new IOException("No device connected.");
            }
            Connected = true;
        }

        public void Disconnect()
        {
            Connected = false;
        }

        string DevicePath(string remoteFileName)
        {
            return Path.Combine(folder, remoteFileName.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
        }

        public bool DeviceFileExists(string remoteFileName)
        {
            return File.Exists(DevicePath(remoteFileName));
        }

        public void CopyFileToDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            File.Copy(localFileName, DevicePath(remoteFileName), overwrite);
        }

        public void CopyFileFromDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            File.Copy(DevicePath(remoteFileName), localFileName, overwrite);
        }
    }
}
