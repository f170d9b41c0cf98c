/*
 * Runs a serial-port bootloader exchange from one form: the user picks a port and connects, the
 * form reads the firmware version and device ID, and it can upload a binary image in packets of up
 * to 56 data bytes. Each Cmd method builds a packet in package1, records it in LastCMD and writes
 * it. comm_DataReceived feeds incoming bytes into package1. The 20 ms timer checks each reply's
 * checksum and packet number, calls ParseCmd to pick the next step, and enforces the reply
 * timeout. ParseCmd queues follow-up commands in SentPackageType, and the next tick sends them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace Boot_Tool_V1
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        //SerialPort Variable
        System.IO.Ports.SerialPort comm = new System.IO.Ports.SerialPort();

        /// <summary>
        /// Holds the whole image file while an upload is prepared. ReadChipInfo also loads
        /// config.ini into it, which is harmless because CmdUpdataAPROM rereads the image before
        /// every upload.
        /// </summary>
        private byte[] FileBuffer1;
        /// <summary>
        /// Upload stream: an 8-byte header whose bytes 4..7 carry the file length (bytes 0..3 stay
        /// zero), followed by the file bytes.
        /// </summary>
        private byte[] SentDataBuffer;
        /// <summary>
        /// Number of SentDataBuffer bytes already placed in packets, which is also the offset of
        /// the next chunk.
        /// </summary>
        private int SentDataBufferRemote = 0;
        /// <summary>
        /// Command of the most recent packet written; ParseCmd branches on it when a matching reply
        /// arrives.
        /// </summary>
        private PackageType LastCMD;
        /// <summary>
        /// Command queued for the timer to send on its next tick; it is reset to CMD_NULL once
        /// sent, so each queued command goes out only once.
        /// </summary>
        private PackageType SentPackageType;
        /// <summary>
        /// Received bytes accumulated as text; the connect and disconnect replies clear it.
        /// </summary>
        private string ReceivedData = "";

        /// <summary>
        /// Shared packet state: the outgoing buffer, receive buffer, packet counter and last
        /// checksum. The serial receive handler and the timer both use it.
        /// </summary>
        private CPackage package1 = new CPackage();

        /// <summary>
        /// True while the timer keeps resending CMD_CONNECT; it is cleared by a connect reply, by
        /// Stop, by a timeout or by closing the port.
        /// </summary>
        private bool IfConnecting = false;
        private bool IfConnected = false;
        /// <summary>
        /// Set by most Cmd methods after a write; TimeCount then grows by the timer interval until
        /// a valid reply clears both.
        /// </summary>
        private bool StartCountTime = false;
        private int TimeCount = 0;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the port list, configures comm and starts the polling timer that drives the whole
        /// protocol.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            //Serial Port
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            Array.Sort(ports);
            comboPortName.Items.AddRange(ports);
            // Selects the first port in sorted order, or no selection (-1) when the machine
            // reports no ports.
            comboPortName.SelectedIndex = comboPortName.Items.Count > 0 ? 0 : -1;

            //串口相关
            comm.NewLine = "\r\n";
            comm.RtsEnable = true;

            timer1.Interval = 20;
            timer1.Start();

            comm.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(comm_DataReceived);
        }

        /// <summary>
        /// Raised by SerialPort on a worker thread rather than the UI thread. It reads only what is
        /// buffered now, so a packet may arrive across several calls, and package1.ReceiveData is
        /// given each fragment in order.
        /// </summary>
        private void comm_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            Int32 len = comm.BytesToRead;
            Byte[] readBuffer = new Byte[len];
            comm.Read(readBuffer, 0, len);
            package1.ReceiveData(readBuffer);
            ReceivedData += Encoding.Default.GetString(readBuffer);
        }
        //打开串口
        private void CommOpen()
        {
            // An open port is left as it is, so calling this on every Connect click does not reset
            // the receive state.
            if (!comm.IsOpen)
            {
                //设置串口
                try
                {
                    comm.PortName = comboPortName.Text;
                    // Fixed at 115200 baud; the port name comes from whatever text is in the combo
                    // box.
                    comm.BaudRate = 115200;
                    comm.Open();  //打开串口
                }
                catch (Exception ex)
                {
                    // Replaces the port object after a refused name or a failed Open and reapplies the
                    // NewLine, RtsEnable and handler settings from Form1_Load.
                    comm = new System.IO.Ports.SerialPort();
                    comm.NewLine = "\r\n";
                    comm.RtsEnable = true;
                    comm.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(comm_DataReceived);
                    MessageBox.Show(ex.Message);
                }
                // Clears partial receive data even when Open failed, so the next session starts
                // assembling packets from an empty buffer.
                package1.RecvDataLength = 0;
            }

        }
        private void CommClose()
        {
            // The flags and labels are reset only when the port was actually open.
            if (comm.IsOpen)
            {
                IfConnecting = false;
                IfConnected = false;
                buttonConnectChip.Text = "连接";
                labelConnectState.Text = "未连接";
                comm.Close();   //关闭串口
            }
        }
        /// <summary>
        /// Acts as a three-state toggle. When idle, it starts connecting and the timer resends
        /// CMD_CONNECT. While connecting, it stops and closes the port. While connected, it sends
        /// CMD_DISCONNECT, and the reply then closes the port through ParseCmd. Nothing happens if
        /// the port could not be opened.
        /// </summary>
        private void buttonConnectChip_Click(object sender, EventArgs e)
        {
            CommOpen();
            if (comm.IsOpen == true)
            {
                if(IfConnected == false)
                {
                    if(IfConnecting == false)
                    {
                        IfConnecting = true;
                        labelConnectState.Text = "connecting...";
                        buttonConnectChip.Text = "停止";
                    }
                    else
                    {
                        IfConnecting = false;
                        buttonConnectChip.Text = "连接";
                        labelConnectState.Text = "未连接";
                        CommClose();
                    }
                }
                else
                {
                    CmdDisconnect();
                }
            }
        }

        private void buttonOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "二进制文件(*.bin)|*.bin|所有文件(*.*)|*.*";
            // Only the path and size are taken here. The image itself is read later from
            // textFileName.Text when programming starts, so editing the text box changes which
            // file is sent.
            if (openFileDialog1.ShowDialog() == DialogResult.OK) //若为“确定”则为True
            {
                textFileName.Text = openFileDialog1.FileName;
                FileStream LoadFileHandle = new FileStream(textFileName.Text, FileMode.Open, FileAccess.Read);
                labelFileLength.Text = "文件大小:" + LoadFileHandle.Length.ToString() + "Byte";
                LoadFileHandle.Close();
            }

        }

        /// <summary>
        /// Starts an upload only on an open port, connected or not. A failed file read or port
        /// write is reported in a message box.
        /// </summary>
        private void buttonProgram_Click(object sender, EventArgs e)
        {
            if(comm.IsOpen == true)
            {
                try
                {
                    CmdUpdataAPROM();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void buttonRunAPROM_Click(object sender, EventArgs e)
        {
            if (comm.IsOpen == true)
            {
                CmdRunAPROM();
            }
        }
        /// <summary>
        /// Runs every 20 ms. In order, it sends any queued command, then checks a new reply, then
        /// resends the connect request, then advances the timeout. Because the send step comes
        /// before the reply step, a command queued by ParseCmd goes out on the following tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if(comm.IsOpen == true)
            {
                // Mono never raises DataReceived, so the port is read here, before any packet is
                // sent.
                if((Type.GetType("Mono.Runtime") != null) && (comm.BytesToRead > 0))
                {
                    comm_DataReceived(comm, null);
                }
                if (SentPackageType == PackageType.CMD_GET_FWVER)
                {
                    CmdGetFwver();
                    SentPackageType = PackageType.CMD_NULL;
                }
                else if (SentPackageType == PackageType.CMD_GET_DEVICEID)
                {
                    CmdGetDeviceID();
                    SentPackageType = PackageType.CMD_NULL;
                }
                else if (SentPackageType == PackageType.CMD_RESEND_PACKET)
                {
                    CmdUpdataResendPacket();
                    SentPackageType = PackageType.CMD_NULL;
                }
                else if (SentPackageType == PackageType.CMD_SYNC_PACKNO)
                {
                    CmdSyncPackno();
                    SentPackageType = PackageType.CMD_NULL;
                }

                // The reply layout checked here puts the echoed checksum at bytes 0..3 and a
                // packet number at bytes 4..7.
                if(package1.IfRecvDataNew == true)
                {
                    // A checksum mismatch closes the port. A matching checksum with the wrong
                    // packet number is dropped silently, which leaves the timeout running.
                    if (package1.GetUint32FromBytes(package1.PackageRecv_MEM, 0) == package1.SentChecksum)
                    {
                        // Each Cmd method increments g_packno after writing, so the reply must
                        // carry the sent number plus one. For example, CmdConnect sends 1 and
                        // expects 2, and the increment below then makes the next command use 3.
                        if (package1.GetUint32FromBytes(package1.PackageRecv_MEM, 4) == package1.g_packno)
                        {
                            ParseCmd();
                            package1.g_packno++;
                            StartCountTime = false;
                            TimeCount = 0;
                        }
                    }
                    else
                    {
                        CommClose();
                        IfConnected = false;
                        IfConnecting = false;
                    }
                    package1.IfRecvDataNew = false;
                }

                if (IfConnecting == true)
                {
                    if (IfConnected == false)
                    {
                        // Resent every tick until a valid reply arrives; CmdConnect resets
                        // g_packno to 1 each time, so every attempt expects reply number 2.
                        CmdConnect();//开发过程中不断连接
                    }
                }
                if (StartCountTime == true)
                {
                    // With a 20 ms interval, the count reaches 120 on the sixth tick without a
                    // valid reply, which exceeds 100 and drops the connection.
                    TimeCount += timer1.Interval;
                    // Timeout after more than 100 ms of ticks since the last accepted reply.
                    if (TimeCount > 100)
                    {                       
                        IfConnected = false;
                        IfConnecting = false;
                        buttonConnectChip.Text = "连接";
                        labelConnectState.Text = "已断开";
                        TimeCount = 0;
                        StartCountTime = false;
                        package1.IfRecvDataNew = false;
                        package1.RecvDataLength = 0;
                        CommClose();
                    }
                }
            }
        }

        /// <summary>
        /// Called only for a reply whose checksum and packet number both matched. It updates the UI
        /// and queues the next command in SentPackageType, giving the sequence connect, firmware
        /// version, device ID. Commands with no branch here, such as CMD_RUN_APROM, only advance
        /// the packet number.
        /// </summary>
        private void ParseCmd()
        {
            UInt32 temp32, temp_major, temp_minor, temp_device;
            if(LastCMD == PackageType.CMD_CONNECT)
            {
                ReceivedData = "";
                IfConnecting = false;
                IfConnected = true;
                buttonConnectChip.Text = "断开";
                labelConnectState.Text = "已连接";
                SentPackageType = PackageType.CMD_GET_FWVER;
            }
            else if(LastCMD == PackageType.CMD_DISCONNECT)
            {
                ReceivedData = "";
                buttonConnectChip.Text = "连接";
                labelConnectState.Text = "已断开";
                CommClose();
            }
            else if(LastCMD == PackageType.CMD_SYNC_PACKNO)
            {
                // The sync reply carries nothing to act on; the caller still advances g_packno.
                return;
            }
            else if (LastCMD == PackageType.CMD_GET_FWVER)
            {
                temp32 = package1.GetUint32FromBytes(package1.PackageRecv_MEM, 8);
                // Only the low byte of the word is used: the high nibble is the major and the low
                // nibble the minor, so 0x23 shows as 2.3.
                temp_major = (temp32 >> 4) & 15;
                temp_minor = (temp32 >> 0) & 15;
                labelChipVER.Text = "固件版本:" + temp_major.ToString() + "." + temp_minor.ToString();
                SentPackageType = PackageType.CMD_GET_DEVICEID;
            }
            else if(LastCMD == PackageType.CMD_GET_DEVICEID)
            {
                temp_device = package1.GetUint32FromBytes(package1.PackageRecv_MEM, 8);
                // The ID is formatted as eight uppercase hex digits with a 0x prefix, so 0x1A2B
                // becomes 0x00001A2B; the config search that follows is case-sensitive.
                if (ReadChipInfo("0x" + temp_device.ToString("X8")) == false)
                {
                    labelDeviceID.Text = "芯片型号不支持";
                }
                SentPackageType = PackageType.CMD_DISCONNECT;
            }
            else if(LastCMD == PackageType.CMD_UPDATE_APROM)
            {
                // The device's reply to the first data packet triggers the next chunk, which is
                // sent as CMD_RESEND_PACKET on the following tick.
                SentPackageType = PackageType.CMD_RESEND_PACKET;
            }
            else if(LastCMD == PackageType.CMD_RESEND_PACKET)
            {
                if (SentDataBufferRemote > (SentDataBuffer.Length - 100))
                {
                    // Progress is the fraction of SentDataBuffer already sent, header included.
                    // For a 100-byte file the buffer is 108 bytes, so after the first 56-byte
                    // chunk the bar shows 56*100/108 = 51%.
                    progressBarPrograming.Value = SentDataBufferRemote * 100 / SentDataBuffer.Length;
                    labelProgramingProgress.Text = "已完成:" + progressBarPrograming.Value.ToString() + "%";
                }
                // The upload is treated as complete once the sent offset reaches the end of
                // SentDataBuffer.
                if (SentDataBufferRemote < SentDataBuffer.Length)
                {
                    SentPackageType = PackageType.CMD_RESEND_PACKET;
                }
                else
                {
                    SentPackageType = PackageType.CMD_NULL;
                    LastCMD = PackageType.CMD_NULL;
                    SentDataBufferRemote = 0;
                    MessageBox.Show("文件烧写完毕");
                }
                progressBarPrograming.Value = SentDataBufferRemote * 100 / SentDataBuffer.Length;
                labelProgramingProgress.Text = "已完成:" + progressBarPrograming.Value.ToString() + "%";
            }

        }

        /// <summary>
        /// Every Cmd method follows the same order. It writes the command at offset 0 and g_packno
        /// at offset 4, adds any payload, calls Checksum once the packet is filled, increments
        /// g_packno, records LastCMD, writes the full buffer and starts the timeout. This sync
        /// packet also repeats the packet number at offset 8.
        /// </summary>
        private void CmdSyncPackno()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_SYNC_PACKNO);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 8, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_SYNC_PACKNO;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        /// <summary>
        /// Does not start the timeout, because the timer resends this packet every tick while
        /// connecting.
        /// </summary>
        private void CmdConnect()
        {
            package1.g_packno = 1;
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_CONNECT);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_CONNECT;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
        }

        /// <summary>
        /// The reply is handled in ParseCmd, which closes the port.
        /// </summary>
        private void CmdDisconnect()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_DISCONNECT);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_DISCONNECT;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        private void CmdGetFwver()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_GET_FWVER);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_GET_FWVER;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        private void CmdGetDeviceID()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_GET_DEVICEID);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_GET_DEVICEID;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        /// <summary>
        /// Sent from the Run button on any open port; ParseCmd has no branch for its reply.
        /// </summary>
        private void CmdRunAPROM()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_RUN_APROM);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_RUN_APROM;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        private void CmdRunLDROM()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_RUN_LDROM);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_RUN_LDROM;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        private void CmdReset()
        {
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_RESET);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_RESET;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
            StartCountTime = true;
        }

        /// <summary>
        /// Rereads the file on every call, builds SentDataBuffer and sends the first
        /// CMD_UPDATE_APROM packet with the header and up to 48 file bytes. The remaining chunks go
        /// out as CMD_RESEND_PACKET, driven by ParseCmd and the timer.
        /// </summary>
        private void CmdUpdataAPROM()
        {
            int i=0;

            FileStream LoadFileHandle = new FileStream(textFileName.Text, FileMode.Open, FileAccess.Read);
            FileBuffer1 = new byte[LoadFileHandle.Length];
            LoadFileHandle.Read(FileBuffer1, 0, FileBuffer1.Length);
            LoadFileHandle.Close();

            SentDataBuffer = new byte[FileBuffer1.Length + 8];
            package1.BytesWriteUint32(SentDataBuffer, 4, (UInt32)(FileBuffer1.Length));
            // Starts from the length header, also after an upload that stopped part way.
            SentDataBufferRemote = 0;
            for (i = 0; i < FileBuffer1.Length; i++)
            {
                SentDataBuffer[i + 8] = FileBuffer1[i];
            }
            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_UPDATE_APROM);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            // Copies at most 56 bytes, or fewer when less data remains, into the packet starting
            // at offset 8; with a 100-byte file the first packet takes bytes 0..55.
            for (i = 0; ((i < (SentDataBuffer.Length - SentDataBufferRemote)) && (i < 56)); i++)
            {
                package1.BytesWriteByte(package1.PackageSent_MEM, (UInt32)(i + 8), SentDataBuffer[i + SentDataBufferRemote]);
            }
            SentDataBufferRemote += i;
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_UPDATE_APROM;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);

        }

        /// <summary>
        /// Sends the next chunk from SentDataBufferRemote. For the 100-byte example, the second
        /// call copies the last 52 bytes and the offset reaches 108, which ParseCmd treats as done.
        /// Packet bytes past the copied count keep the previous packet's contents.
        /// </summary>
        private void CmdUpdataResendPacket()
        {
            int i=0;

            package1.BytesWriteUint32(package1.PackageSent_MEM, 0, (UInt32)PackageType.CMD_RESEND_PACKET);
            package1.BytesWriteUint32(package1.PackageSent_MEM, 4, package1.g_packno);
            for (i = 0; ((i < (SentDataBuffer.Length - SentDataBufferRemote)) && (i < 56)); i++)
            {
                package1.BytesWriteByte(package1.PackageSent_MEM, (UInt32)(i + 8), SentDataBuffer[i + SentDataBufferRemote]);
            }
            SentDataBufferRemote += i;
            package1.Checksum();
            package1.g_packno++;
            LastCMD = PackageType.CMD_RESEND_PACKET;
            comm.Write(package1.PackageSent_MEM, 0, package1.PackageSent_MEM.Length);
        }

        /// <summary>
        /// Finds ChipID in config.ini beside the executable and fills the name, RAM and flash
        /// labels. It returns false when the ID or the file is absent.
        /// </summary>
        private bool ReadChipInfo(string ChipID)
        {
            string ChipinfoPath = System.Windows.Forms.Application.StartupPath;
            string Chipinfo = "";

            if (File.Exists(ChipinfoPath + "\\config.ini") == false)
            {
                return false;
            }
            FileStream LoadFileHandle = new FileStream(ChipinfoPath + "\\config.ini", FileMode.Open, FileAccess.Read);
            FileBuffer1 = new byte[LoadFileHandle.Length];
            LoadFileHandle.Read(FileBuffer1, 0, FileBuffer1.Length);
            LoadFileHandle.Close();

            Chipinfo = Encoding.UTF8.GetString(FileBuffer1);

            // The ID string is used as a regex pattern, so it must appear in the file exactly as
            // formatted.
            Regex rx = new Regex(ChipID);
            Match match = rx.Match(Chipinfo);
            if (match.Success)
            {
                char[] stringdata = new char[100];
                // Keeps only the 100 characters from the ID onward, so the keys below must follow
                // the ID closely. Padding is NUL characters when the file ends sooner.
                Chipinfo.CopyTo(match.Index, stringdata, 0, Chipinfo.Length - match.Index > stringdata.Length ? stringdata.Length : Chipinfo.Length - match.Index);
                Chipinfo = new string(stringdata);

                // Each search narrows Chipinfo to the text after the key just found, so the keys
                // must appear in the order NAME_STRING, RAM_SIZE, FLASH_SIZE to be found.
                // stringdata is reused between copies, so a shorter copy keeps older characters at
                // its tail.
                rx = new Regex("NAME_STRING = ");
                match = rx.Match(Chipinfo);
                if(match.Success)
                {
                    int temp = match.Index + "NAME_STRING = ".Length;
                    Chipinfo.CopyTo(temp, stringdata, 0, Chipinfo.Length - temp > stringdata.Length ? stringdata.Length : Chipinfo.Length - temp);
                    Chipinfo = new string(stringdata);
                    // Split with no arguments splits on whitespace, so the value is the first
                    // token after the key.
                    string[] ChipInfoArray = Chipinfo.Split();
                    labelDeviceID.Text = "芯片ID:" + (ChipInfoArray[0]);
                }

                rx = new Regex("RAM_SIZE = ");
                match = rx.Match(Chipinfo);
                if (match.Success)
                {
                    int temp = match.Index + "RAM_SIZE = ".Length;
                    Chipinfo.CopyTo(temp, stringdata, 0, Chipinfo.Length - temp > stringdata.Length ? stringdata.Length : Chipinfo.Length - temp);
                    Chipinfo = new string(stringdata);
                    string[] ChipInfoArray = Chipinfo.Split();
                    labelRAMSize.Text = "RAM:" + ChipInfoArray[0] + "KB";
                }

                rx = new Regex("FLASH_SIZE = ");
                match = rx.Match(Chipinfo);
                if (match.Success)
                {
                    int temp = match.Index + "FLASH_SIZE = ".Length;
                    Chipinfo.CopyTo(temp, stringdata, 0, Chipinfo.Length - temp > stringdata.Length ? stringdata.Length : Chipinfo.Length - temp);
                    Chipinfo = new string(stringdata);
                    string[] ChipInfoArray = Chipinfo.Split();
                    labelAPROMSize.Text = "APROM:" + ChipInfoArray[0] + "KB";
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
