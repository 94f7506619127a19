using System;
using System.IO;
using Xunit;

namespace Dormevio
{
    public class SecuritiesTests
    {
        private static void Machine(string lines)
        {
            File.WriteAllText("wmi.txt", lines);
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", "wmi.txt");
        }

        [Fact]
        public void GetProcessorIDReturnsTheLastProcessor()
        {
            // The first processor line has a bare UniqueID, which makes its value null, so only
            // the second line supplies a value.
            Machine("Win32_Processor UniqueID\nWin32_Processor UniqueID=CPU-2\n");
            Assert.Equal("CPU-2", Securities.GetProcessorID());
        }

        [Fact]
        public void GetMainIDReadsTheBaseBoardOnly()
        {
            // The disk line also has a SerialNumber, so this shows that only the Win32_BaseBoard
            // instance is read.
            Machine("Win32_BaseBoard SerialNumber=MB-1\nWin32_DiskDrive SerialNumber=DISK-1\n");
            Assert.Equal("MB-1", Securities.GetMainID());
        }

        [Fact]
        public void GetHardDiskIDPassesOverUnpartitionedAndBlankDisks()
        {
            // Only the first disk has both partitions and a serial. The others have zero
            // partitions, an empty serial or a null serial.
            Machine("Win32_DiskDrive Partitions=2 SerialNumber=DISK-1\nWin32_DiskDrive Partitions=0 SerialNumber=DISK-2\nWin32_DiskDrive Partitions=1 SerialNumber=\nWin32_DiskDrive Partitions=1 SerialNumber\n");
            Assert.Equal("DISK-1", Securities.GetHardDiskID());
        }

        [Fact]
        public void GetHardDiskIDGivesEmptyWithoutDiskDrives()
        {
            // With no Win32_DiskDrive line, the stub throws ManagementException, yet an empty
            // string is expected.
            Machine("Win32_Processor UniqueID=CPU-1\n");
            Assert.Equal("", Securities.GetHardDiskID());
        }

        [Fact]
        public void EncryptTextUsesTheHashedOrThePlainKey()
        {
            // The fixed expected strings show that the output is the same on every call for a
            // given text and flag.
            Assert.Equal("+qRWlOm08mg=", Securities.EncryptText("hello", true));
            Assert.Equal("sRZ1QTGc3w0=", Securities.EncryptText("hello", false));
        }
    }
}
