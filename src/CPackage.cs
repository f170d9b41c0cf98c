/*
 * Splits a byte stream into fixed 64-byte packets and builds outgoing 64-byte packets. ReceiveData
 * gathers bytes across calls and, at 64, publishes a copy with its command type and sets
 * IfRecvDataNew. SetPackConnecting fills PackageSent_MEM, then Checksum sums it into SentChecksum.
 */
namespace Boot_Tool_V1
{
    public enum PackageType
    {
        CMD_UPDATE_APROM = 0xA0,
        /// <summary>
        /// Implicit members count up from the previous one: this is 0xA1, and CMD_CONNECT is 0xAE.
        /// </summary>
        CMD_UPDATE_CONFIG,
        CMD_ERASE_ALL = 0xA3,
        CMD_SYNC_PACKNO,
        CMD_GET_FWVER = 0xA6,
        CMD_RUN_APROM = 0xAB,
        CMD_RUN_LDROM,
        CMD_RESET,
        CMD_CONNECT,
        CMD_DISCONNECT,
        CMD_GET_DEVICEID = 0xB1,
        CMD_UPDATE_DATAFLASH = 0xc3,
        CMD_GET_FLASHMODE = 0xca,
        CMD_RESEND_PACKET = 0xff,

        CMD_WRITE_CHECKSUM = 0xc9,
        CMD_READ_CONFIG = 0xA2,
        CMD_NULL = 85
    };

    public class CPackage
    {
        public byte[] PackageSent_MEM = new byte[64];
        public byte[] PackageRecv_MEM = new byte[64];
        private byte[] RecvDataTemp = new byte[64];
        /// <summary>
        /// Kept across ReceiveData calls, so one packet may arrive split over several buffers.
        /// </summary>
        public int RecvDataLength = 0;

        public bool IfRecvDataNew = false;
        public PackageType RecvPackType;

        public ushort SentChecksum = 0;
        public uint g_packno = 0;


        public void ReceiveData(byte[] buf)
        {
            foreach (byte item in buf)
            {
                RecvDataTemp[RecvDataLength] = item;
                RecvDataLength++;
                if (RecvDataLength == RecvDataTemp.Length)
                {
                    // A copy: the next packet's bytes, gathered in RecvDataTemp, leave it as it is.
                    PackageRecv_MEM = (byte[])RecvDataTemp.Clone();
                    // The cast does not check the value, so an unknown first byte gives an unnamed
                    // PackageType value.
                    RecvPackType = (PackageType)PackageRecv_MEM[0];
                    IfRecvDataNew = true;
                    RecvDataLength = 0;
                }

            }
        }
        public void SetPackConnecting()
        {
            // Incremented before use, so the first connect packet carries 1, stored at bytes 4 to
            // 7 as 01 00 00 00.
            g_packno++;
            PackageSent_MEM[0] = (byte)PackageType.CMD_CONNECT;
            BytesWriteUint32(PackageSent_MEM, 4, g_packno);
            Checksum();
        }

        /// <summary>
        /// Bytes left from earlier packets are counted too; the sum is at most 64 × 255 = 16320, so
        /// the ushort never wraps.
        /// </summary>
        public ushort Checksum()
        {
            int i;
            ushort sum = 0;
            for (i = 0; i < PackageSent_MEM.Length; i++)
            {
                sum = (ushort)(sum + PackageSent_MEM[i]);
            }
            SentChecksum = sum;
            return sum;
        }
        public void BytesWriteUint32(byte[] buf, uint Offset, uint Data)
        {
            // The long cast keeps Offset + 4 from wrapping; out-of-range writes do nothing.
            if ((long)Offset + 4 <= buf.Length)
            {
                buf[Offset + 0] = (byte)((Data >> 0) & 0xFF);
                buf[Offset + 1] = (byte)((Data >> 8) & 0xFF);
                buf[Offset + 2] = (byte)((Data >> 16) & 0xFF);
                buf[Offset + 3] = (byte)((Data >> 24) & 0xFF);
            }
        }


        public void BytesWriteByte(byte[] buf, uint Offset, byte Data)
        {
            if (Offset < buf.Length)
            {
                buf[Offset] = Data;
            }
        }
        public uint GetUint32FromBytes(byte[] buf, uint Offset)
        {
            uint data = 0x00;
            // Bytes 01 02 00 00 read as 513; an out-of-range offset returns 0.
            if ((long)Offset + 4 <= buf.Length)
            {
                data += buf[Offset];
                data += (uint)buf[Offset + 1] << 8;
                data += (uint)buf[Offset + 2] << 16;
                data += (uint)buf[Offset + 3] << 24;


            }
            return data;

        }

    }
}
