/*
 * Unit tests for CPackage with no window or port. They check the byte-sum checksum over its
 * 64-byte send buffer, little-endian 32-bit reads and writes that skip out-of-range offsets, and
 * how ReceiveData gathers chunks into one 64-byte received packet.
 */
using Xunit;

namespace Boot_Tool_V1.Tests
{
    public class CPackageTests
    {
        [Fact]
        public void ChecksumSumsAllBytesAndWraps()
        {
            CPackage package = new CPackage();
            for (int i = 0; i < 64; i++)
            {
                package.PackageSent_MEM[i] = 0xFF;
            }
            // Sixty-four bytes of 0xFF sum to 64 x 255 = 16320, and the next assert shows Checksum
            // also stores that sum in SentChecksum.
            Assert.Equal(16320, package.Checksum());
            Assert.Equal(16320, package.SentChecksum);
        }

        [Fact]
        public void Uint32IsLittleEndianAndOutOfRangeIsSkipped()
        {
            CPackage package = new CPackage();
            byte[] buf = new byte[8];
            package.BytesWriteUint32(buf, 4, 0x12345678);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0x78, 0x56, 0x34, 0x12 }, buf);
            Assert.Equal(0x12345678u, package.GetUint32FromBytes(buf, 4));
            package.BytesWriteUint32(buf, 5, 0xFFFFFFFF);
            package.BytesWriteUint32(buf, uint.MaxValue, 0xFFFFFFFF);
            // Offset 5 needs bytes 5 to 8 of an 8-byte buffer, and uint.MaxValue is far past it,
            // so both writes leave buf as it was and both reads give 0.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0x78, 0x56, 0x34, 0x12 }, buf);
            Assert.Equal(0u, package.GetUint32FromBytes(buf, 5));
            Assert.Equal(0u, package.GetUint32FromBytes(buf, uint.MaxValue));
        }

        [Fact]
        public void ReceiveDataGathersOnePacketOverSeveralCalls()
        {
            CPackage package = new CPackage();
            byte[] first = new byte[40];
            first[0] = (byte)PackageType.CMD_GET_FWVER;
            package.ReceiveData(first);
            // Only 40 of the 64 bytes are in, so no packet is flagged yet.
            Assert.False(package.IfRecvDataNew);
            byte[] second = new byte[24];
            second[23] = 0x5A;
            package.ReceiveData(second);
            // 40 + 24 = 64 bytes complete the packet: the flag is set, byte 0 gives the type, and
            // the count of gathered bytes goes back to 0.
            Assert.True(package.IfRecvDataNew);
            Assert.Equal(PackageType.CMD_GET_FWVER, package.RecvPackType);
            Assert.Equal(0x5A, package.PackageRecv_MEM[63]);
            Assert.Equal(0, package.RecvDataLength);
            // Bytes of the next packet leave the one received as it is.
            package.ReceiveData(new byte[8]);
            Assert.Equal(PackageType.CMD_GET_FWVER, (PackageType)package.PackageRecv_MEM[0]);
        }
    }
}
