/*
 * Session tests that keep one window and one isp_device.py run. They cover repeated connect and
 * disconnect, and the run-APROM command ending the connection by itself.
 */
using Xunit;

namespace Boot_Tool_V1.Tests
{
    public class SessionTests
    {
        [Fact]
        public void ThreeConnectAndDisconnectCyclesInOneWindow()
        {
            using (Chip chip = new Chip())
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                for (int Cycle = 1; Cycle <= 3; Cycle++)
                {
                    FormDriver.Click(form, "buttonConnectChip");
                    // The script's count of device-ID requests equals the cycle number, so each
                    // click starts a fresh connect.
                    Assert.True(FormDriver.WaitFor(() => chip.Count("CMD_GET_DEVICEID") == Cycle));
                    // Longer than the reply timeout, so a connection that drops by itself shows.
                    FormDriver.WaitFor(() => false, 300);
                    Assert.Equal("已连接", FormDriver.Text(form, "labelConnectState"));
                    FormDriver.Click(form, "buttonConnectChip");
                    Assert.True(FormDriver.WaitFor(() => FormDriver.PortOpen(form) == false));
                    // Each disconnect sends exactly one CMD_DISCONNECT, counted over the whole
                    // session.
                    Assert.Equal(Cycle, chip.Count("CMD_DISCONNECT"));
                    Assert.Equal("未连接", FormDriver.Text(form, "labelConnectState"));
                }
            }
        }

        [Fact]
        public void RunApromReachesChipAndTimeoutClosesPort()
        {
            using (Chip chip = new Chip())
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                FormDriver.Click(form, "buttonConnectChip");
                Assert.True(FormDriver.WaitFor(() => chip.Count("CMD_GET_DEVICEID") == 1));
                // A 100 ms pump lets the connect finish before the run button is clicked.
                FormDriver.WaitFor(() => false, 100);
                FormDriver.Click(form, "buttonRunAPROM");
                // No second click is made: the port must close by itself after the run command,
                // and the state label goes back to 未连接.
                Assert.True(FormDriver.WaitFor(() => FormDriver.PortOpen(form) == false));
                Assert.Equal(1, chip.Count("CMD_RUN_APROM"));
                Assert.Equal("未连接", FormDriver.Text(form, "labelConnectState"));
            }
        }
    }
}
