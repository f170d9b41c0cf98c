/*
 * Programming tests that write a 105-byte image to a temp file and connect Form1 to isp_device.py.
 * The --aprom flag names the file the script writes the received data to. Each test clicks the
 * program button and compares that file with the image. A third test only checks that the file
 * dialog fills in the path and the size.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Boot_Tool_V1.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ProgrammingSendsEveryByteOfTheFile()
        {
            string Image = Path.GetTempFileName();
            string Aprom = Path.GetTempFileName();
            // 105 bytes give a 113-byte stream, 56 x 2 + 1: the last byte goes in a packet of its own.
            byte[] FileBytes = Enumerable.Range(1, 105).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Image, FileBytes);
            using (Chip chip = new Chip("--aprom " + Aprom))
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                FormDriver.Click(form, "buttonConnectChip");
                Assert.True(FormDriver.WaitFor(() => FormDriver.Text(form, "labelAPROMSize") == "APROM:64KB"));
                // With no file chosen, 烧写 shows an error and the connection stays.
                Assert.Single(FormDriver.CloseDialogs(() => FormDriver.Click(form, "buttonProgram")));
                Assert.Equal("已连接", FormDriver.Text(form, "labelConnectState"));
                form.Controls.Find("textFileName", true)[0].Text = Image;
                List<string> Messages = FormDriver.CloseDialogs(() =>
                {
                    FormDriver.Click(form, "buttonProgram");
                    // Waits for a line starting with APROM, then pumps 300 ms more so the
                    // finishing message box opens and is caught inside CloseDialogs.
                    FormDriver.WaitFor(() => chip.Count("APROM") == 1);
                    FormDriver.WaitFor(() => false, 300);
                });
                // Only the finishing message may appear; any error dialog would make this list
                // longer.
                Assert.Equal(new[] { "文件烧写完毕" }, Messages);
                Assert.Equal(FileBytes, File.ReadAllBytes(Aprom));
                // The 113-byte stream takes 56 + 56 + 1 bytes, so three packets in all, counted
                // over both commands.
                Assert.Equal(3, chip.Count("CMD_RESEND_PACKET") + chip.Count("CMD_UPDATE_APROM"));
            }
            File.Delete(Image);
            File.Delete(Aprom);
        }

        [Fact]
        public void ProgrammingAgainAfterAStalledUploadSendsTheWholeFile()
        {
            string Image = Path.GetTempFileName();
            string Aprom = Path.GetTempFileName();
            byte[] FileBytes = Enumerable.Range(1, 105).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Image, FileBytes);
            // The first data packet after the header is lost, so the upload stalls part way.
            using (Chip chip = new Chip("--drop 1 --aprom " + Aprom))
            using (Form1 form = FormDriver.Open(chip.Port))
            {
                form.Controls.Find("textFileName", true)[0].Text = Image;
                FormDriver.Click(form, "buttonConnectChip");
                Assert.True(FormDriver.WaitFor(() => FormDriver.Text(form, "labelAPROMSize") == "APROM:64KB"));
                FormDriver.Click(form, "buttonProgram");
                // One resend request shows the upload has stalled, and the next click disconnects
                // in the middle of the upload.
                Assert.True(FormDriver.WaitFor(() => chip.Count("CMD_RESEND_PACKET") == 1));
                FormDriver.Click(form, "buttonConnectChip");
                Assert.True(FormDriver.WaitFor(() => FormDriver.PortOpen(form) == false));
                FormDriver.Click(form, "buttonConnectChip");
                // A second device-ID request shows the reconnect went through before programming
                // starts again.
                Assert.True(FormDriver.WaitFor(() => chip.Count("CMD_GET_DEVICEID") == 2));
                FormDriver.WaitFor(() => false, 100);
                FormDriver.CloseDialogs(() =>
                {
                    FormDriver.Click(form, "buttonProgram");
                    FormDriver.WaitFor(() => chip.Count("APROM") == 1);
                });
                // All 105 bytes must arrive, so nothing of the stalled upload carries over into
                // the new one.
                Assert.Equal(FileBytes, File.ReadAllBytes(Aprom));
            }
            File.Delete(Image);
            File.Delete(Aprom);
        }

        [Fact]
        public void ApromDialogFillsPathAndSize()
        {
            string Image = Path.GetTempFileName();
            File.WriteAllBytes(Image, new byte[105]);
            // Another program holds the file open for reading only.
            using (FileStream Reader = new FileStream(Image, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (Form1 form = FormDriver.Open("/nonexistent/ttyISP"))
            {
                // CloseDialogs types the path into the open-file dialog and clicks Open; the form
                // must then read the file while the handle above lets others only read it.
                FormDriver.CloseDialogs(() => FormDriver.Click(form, "buttonOpenFile"), Image);
                Assert.Equal(Image, FormDriver.Text(form, "textFileName"));
                Assert.Equal("文件大小:105Byte", FormDriver.Text(form, "labelFileLength"));
            }
            File.Delete(Image);
        }
    }
}
