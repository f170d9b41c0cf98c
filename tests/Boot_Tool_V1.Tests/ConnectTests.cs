/*
 * Connection tests that press Form1's connect button, either with isp_device.py or with a port
 * that cannot open, and check the labels, the button text and whether the private serial port is
 * open. The script's behaviour is set through command-line flags such as --fw, --id and --gap.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Boot_Tool_V1.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void WindowListsSerialPorts()
        {
            string[] Ports = System.IO.Ports.SerialPort.GetPortNames();
            System.Array.Sort(Ports);
            using (Form1 form = FormDriver.Open(""))
            {
                ComboBox Combo = (ComboBox)form.Controls.Find("comboPortName", true)[0];
                // The combo must hold exactly the system's port names, sorted and in that order.
                Assert.Equal(Ports, Combo.Items.Cast<string>());
            }
        }

        [Fact]
        public void ConnectShowsVersionAndChipFromConfig()
        {
            // Each reply but the connect's comes in two halves, further apart than a tick.
            using (Chip chip = new Chip("--fw 0x23 --id 0x00005A00 --gap 40"))
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                FormDriver.Click(form, "buttonConnectChip");
                // Waits for the APROM label, then checks the others: --fw 0x23 shows as 2.3, and
                // the chip name and sizes come from config.ini for ID 0x00005A00.
                Assert.True(FormDriver.WaitFor(() => FormDriver.Text(form, "labelAPROMSize") == "APROM:64KB"));
                Assert.Equal("已连接", FormDriver.Text(form, "labelConnectState"));
                Assert.Equal("断开", FormDriver.Text(form, "buttonConnectChip"));
                Assert.Equal("固件版本:2.3", FormDriver.Text(form, "labelChipVER"));
                Assert.Equal("芯片ID:M0516LBN", FormDriver.Text(form, "labelDeviceID"));
                Assert.Equal("RAM:4KB", FormDriver.Text(form, "labelRAMSize"));
            }
        }

        [Fact]
        public void ChipMissingFromConfigIsNotSupported()
        {
            using (Chip chip = new Chip("--id 0x12345678"))
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                FormDriver.Click(form, "buttonConnectChip");
                // 0x12345678 has no entry in config.ini, yet the connection itself stays made.
                Assert.True(FormDriver.WaitFor(() => FormDriver.Text(form, "labelDeviceID") == "芯片型号不支持"));
                Assert.Equal("已连接", FormDriver.Text(form, "labelConnectState"));
            }
            // Without config.ini no chip is listed.
            string Config = Path.Combine(Application.StartupPath, "config.ini");
            // Moving config.ini away is safe only because the assembly turns off parallel test
            // runs; finally puts the file back even when an assert fails.
            File.Move(Config, Config + ".away");
            try
            {
                using (Chip chip = new Chip())
                using (Form1 form = FormDriver.Open(chip.Port))
                {
                    FormDriver.Click(form, "buttonConnectChip");
                    Assert.True(FormDriver.WaitFor(() => FormDriver.Text(form, "labelDeviceID") == "芯片型号不支持"));
                }
            }
            finally
            {
                File.Move(Config + ".away", Config);
            }
        }

        [Fact]
        public void SecondClickStopsConnectingToSilentChip()
        {
            using (Chip chip = new Chip())
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                // A stopped stand-in reads nothing and answers nothing, like a chip not yet in its boot loader.
                Process.Start("kill", "-STOP " + chip.Process.Id).WaitForExit();
                // With the script stopped the connect never completes, so after 300 ms of pumping
                // the window must still show that it is connecting.
                FormDriver.Click(form, "buttonConnectChip");
                FormDriver.WaitFor(() => false, 300);
                Assert.Equal("connecting...", FormDriver.Text(form, "labelConnectState"));
                Assert.Equal("停止", FormDriver.Text(form, "buttonConnectChip"));
                // The state is read right after the second click with no pumping, so stopping must
                // take effect inside the click itself and close the port.
                FormDriver.Click(form, "buttonConnectChip");
                Assert.Equal("未连接", FormDriver.Text(form, "labelConnectState"));
                Assert.Equal("连接", FormDriver.Text(form, "buttonConnectChip"));
                Assert.False(FormDriver.PortOpen(form));
            }
        }

        [Fact]
        public void PortThatCannotOpenShowsErrorAndStaysUnconnected()
        {
            // An empty name is what a machine with no serial ports leaves in 端口号.
            foreach (string Port in new[] { "/nonexistent/ttyISP", "" })
            {
                using (Form1 form = FormDriver.Open(Port))
                {
                    // Exactly one dialog, the error, must open, and closing it lets the click
                    // return; the 100 ms pump that follows lets any late state change show.
                    Assert.Single(FormDriver.CloseDialogs(() => FormDriver.Click(form, "buttonConnectChip")));
                    FormDriver.WaitFor(() => false, 100);
                    Assert.Equal("未连接", FormDriver.Text(form, "labelConnectState"));
                    Assert.Equal("连接", FormDriver.Text(form, "buttonConnectChip"));
                    Assert.False(FormDriver.PortOpen(form));
                }
            }
        }
    }
}
