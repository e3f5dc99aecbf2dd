/*
 * Reads the serial number of a disk volume through the Windows GetVolumeInformation call and
 * returns it as a decimal string, either for a given drive letter or for drive C.
 */
using System.Runtime.InteropServices;
using System.Management;

namespace Ixlenix.ReadOrWriteIniAndReg
{   
  public  class HardDiskVal
    {
        [DllImport("kernel32.dll")]
        private static extern  int GetVolumeInformation(
        string lpRootPathName,//磁盘路径，C:\\之类，如果为null则为当前路径
        string lpVolumeNameBuffer,//卷标buffer
        int nVolumeNameSize,//卷标长度
        ref int lpVolumeSerialNumber,//序列化（硬盘号）
        int lpMaximumComponentLength,
        int lpFileSystemFlags,
        string lpFileSystemNameBuffer,
        int nFileSystemNameSize);
        /// <summary>
        /// drvID is a bare drive letter; for example "D" becomes the root path "D:\\" passed to the
        /// call.
        /// </summary>
        public string  HDVal(string  drvID)
        {
            int volserno = 0; int maxfilelen = 0;
            int flags = 0; int ret = 0;
            string volname = null; string fsname = null;          
            ret = GetVolumeInformation(drvID+":\\", volname, 256,
                                            ref volserno, maxfilelen, flags, fsname, 256);
            // The serial is held in a signed int, so serials with the top bit set come out as
            // negative numbers.
            return volserno .ToString ();   
        }
        /// <summary>
        /// Same lookup as HDVal(drvID), with the root fixed to c:\\.
        /// </summary>
        public string HDVal()
        {
            int volserno = 0; int maxfilelen = 0;
            int flags = 0; int ret = 0;
            string volname = null; string fsname = null;
            ret = GetVolumeInformation("c:\\", volname, 256,
                                            ref volserno, maxfilelen, flags, fsname, 256);
            return volserno.ToString();
        }
    }
}
