// Stand-in for the SharpAdbClient library, the adb server and the Android collector behind it.
// The device is the folder named by the ADB_DEVICE environment variable; a path on the device,
// such as /sdcard/dados.txt, is the same path under that folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace SharpAdbClient
{
    public enum StartServerResult
    {
        AlreadyRunning
    }

    public class AdbServer
    {
        /// <summary>
        /// Ignores the adb path and starts nothing, always answering AlreadyRunning, whereas the
        /// library's server can start or restart adb.
        /// </summary>
        public StartServerResult StartServer(string adbPath, bool restartServerIfNewer)
        {
            return StartServerResult.AlreadyRunning;
        }
    }

    public class DeviceData
    {
        internal string Folder;
    }

    public class AdbClient
    {
        public const int AdbServerPort = 5037;

        public static AdbClient Instance { get; } = new AdbClient();

        public List<DeviceData> GetDevices()
        {
            List<DeviceData> devices = new List<DeviceData>();
            string folder = Environment.GetEnvironmentVariable("ADB_DEVICE");
            if (Directory.Exists(folder))
            {
                devices.Add(new DeviceData { Folder = folder });
            }
            return devices;
        }
    }

    public class AdbSocket
    {
        public AdbSocket(IPEndPoint endPoint)
        {
        }
    }

    public class SyncService : IDisposable
    {
        DeviceData device;

        public SyncService(AdbSocket socket, DeviceData device)
        {
            this.device = device;
        }

        string DevicePath(string remotePath)
        {
            return Path.Combine(device.Folder, remotePath.TrimStart('/'));
        }

        /// <summary>
        /// Permissions, timestamp, progress and cancellation are ignored here; the library sends
        /// the first two to the device.
        /// </summary>
        public void Push(Stream stream, string remotePath, int permissions, DateTime timestamp, IProgress<int> progress, CancellationToken cancellationToken)
        {
            using (Stream file = File.Create(DevicePath(remotePath)))
            {
                stream.CopyTo(file);
            }
        }

        public void Pull(string remotePath, Stream stream, IProgress<int> progress, CancellationToken cancellationToken)
        {
            using (Stream file = File.OpenRead(DevicePath(remotePath)))
            {
                file.CopyTo(stream);
            }
        }

        public void Dispose()
        {
        }
    }
}
