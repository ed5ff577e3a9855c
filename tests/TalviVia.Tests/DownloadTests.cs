using CCWin.SkinControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalviVia.MyClass;
using Xunit;

namespace TalviVia.Tests
{
    /// <summary>
    /// A burn file in the layout HexClass reads, with the records a device should end up holding.
    /// </summary>
    class HexFile
    {
        /// <summary>
        /// The file's text, one entry per line, in the order Service sends them joined with CRLF.
        /// </summary>
        public readonly List<string> Lines = new List<string>();
        /// <summary>
        /// What the device must hold afterwards: the address as 8 upper-case hex digits mapped to
        /// the plain 32-digit data, taken before any masking.
        /// </summary>
        public readonly Dictionary<string, string> Records = new Dictionary<string, string>();
        /// <summary>
        /// Written masked into the key line. For the F28 burns it is expected both as the record at
        /// the key address and as the unlock value.
        /// </summary>
        public const string Key = "0123456789ABCDEF0F1E2D3C4B5A6978";
        /// <summary>
        /// Written masked into the key line. The device memory must report it under check as 8 hex
        /// digits.
        /// </summary>
        public const uint Check = 0x1A2B3C4D;
        /// <summary>
        /// A fixed seed, so a HexFile built with the same arguments always gets the same masks and
        /// data, and a failing run can be repeated.
        /// </summary>
        private readonly Random random = new Random(5);

        /// <summary>
        /// count records of 8 words from address, the check and key line, and for STM32 the
        /// settings line with flashSize, unless that is null.
        /// </summary>
        public HexFile(int count, uint address, bool stm32, int? flashSize = 0)
        {
            // The settings line goes first, and only when both stm32 holds and flashSize is not
            // null. With the default 0 the line is written with 0 in its place.
            if (stm32 && flashSize != null)
            {
                // flashSize goes into the fifth |-separated field as a decimal number, so
                // flashSize 1 writes 1 there.
                Lines.Add("*STM32-TEST|65536|08004000|100|" + flashSize + "|200");
            }
            // Each record holds 8 words (16 bytes), and record i sits at address + 8i. For
            // example, address 0x00300000 with i 2 gives 00300010.
            for (int i = 0; i < count; i++)
            {
                // A new mask for each line. It hides the address, the length field and the last 8
                // hex digits of the data.
                uint mask = (uint)random.Next() ^ 0x5A000000;
                uint at = address + (uint)i * 8;
                // Data bytes are drawn from 1 to 255, so no data byte is zero.
                byte[] data = Enumerable.Range(0, 16).Select(b => (byte)random.Next(1, 256)).ToArray();
                string hex = Hex(data);
                // Stored before the STM32 step and the line mask, which is why Records holds the
                // plain data.
                Records[at.ToString("X8")] = hex;
                if (stm32)
                {
                    // For STM32, each 4-digit word of the 32 digits (8 words) is XOR-ed with a
                    // fixed value before the line mask is applied.
                    hex = string.Concat(Enumerable.Range(0, hex.Length / 4).Select(w => (Convert.ToUInt32(hex.Substring(w * 4, 4), 16) ^ 0x5B38).ToString("X4")));
                }
                // Only the last 32 bits (8 hex digits) take the line mask. The leading 24 digits
                // stay as they are, or as the STM32 step left them.
                hex = hex.Substring(0, hex.Length - 8) + (Convert.ToUInt32(hex.Substring(hex.Length - 8), 16) ^ mask).ToString("X8");
                // Layout: '+', then the mask, address ^ mask, the low byte of 8 ^ mask, then the
                // data, each in fixed-width hex. With mask 0x5A000001 the length field reads 09,
                // since 8 ^ 1 = 9.
                Lines.Add("+" + mask.ToString("X8") + (at ^ mask).ToString("X8") + ((8 ^ mask) & 0xFF).ToString("X2") + hex);
            }
            // The key line uses a fixed mask instead of one from random.
            uint keyMask = 0x600DF00D;
            // Key line: '#', the mask, Check ^ mask, then Key cut into four 8-digit words, each
            // XOR-ed with the mask. It always comes last.
            Lines.Add("#" + keyMask.ToString("X8") + (Check ^ keyMask).ToString("X8")
                + string.Concat(Enumerable.Range(0, 4).Select(i => (Convert.ToUInt32(Key.Substring(i * 8, 8), 16) ^ keyMask).ToString("X8"))));
        }

        /// <summary>
        /// Two upper-case hex digits per byte with no separators, so 16 bytes give 32 characters.
        /// </summary>
        public static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }

    public class DownloadTests
    {
        private static readonly string served = Path.Combine(StandIns.Stubs, "server", "data");
        private static readonly string memory = Path.Combine(Path.GetTempPath(), "talvivia-test-memory.json");

        /// <summary>
        /// The Download window as a login leaves it, with product index product chosen.
        /// </summary>
        private static DownloadForm Open(int product)
        {
            // The products list is wrapped in a status/content envelope before parsing.
            Common.vkey = "test-vkey";
            Common.productModelJson = JsonExplain.StrToJson<ProductModelJson>("{\"status\":\"1\",\"content\":" + File.ReadAllText(Path.Combine(served, "products.json")) + "}");
            // Cleared first, because Add throws on an authCode that an earlier test already added.
            Common.productInfoDic.Clear();
            foreach (ProductInfo info in JsonConvert.DeserializeObject<List<ProductInfo>>(File.ReadAllText(Path.Combine(served, "auths.json"))))
            {
                Common.productInfoDic.Add(info.authCode, info);
            }
            // The boot files are copied into Res/DATA under the base folder, overwriting older
            // copies, so choosing a product finds them.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Res", "DATA");
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(Path.Combine(served, "boot")))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
            }
            DownloadForm form = new DownloadForm();
            form.Show();
            // In these tests, index 0 is used for the F28335 burns, 1 for F28034 and 2 for STM32.
            // Choosing the product loads its boot type, boot file and variants, as the product
            // test checks.
            Ui.Field<MyComboBox>(form, "ProductComboBox").SelectedIndex = product;
            return form;
        }

        /// <summary>
        /// The test's own web service: it grants the burn licence with hex, or refuses it with
        /// licence.
        /// </summary>
        private static Responder Service(HexFile hex, string licence = "1")
        {
            // Declared before construction so the lambda can read responder.Url. The lambda only
            // runs once a request arrives, and by then responder is set.
            Responder responder = null;
            responder = new Responder((name, form) =>
            {
                switch (name)
                {
                    case "getHexFileByPc":
                        // The licence status goes back as given. hexUrl points at this same
                        // Responder's hex path, so the file is fetched from here too.
                        return JsonConvert.SerializeObject(new { status = licence, hexUrl = responder.Url + "hex", fileName = "app.hex", fileVersion = "V2.1" });
                    case "hex":
                        // The lines are joined with CRLF and end with a CRLF.
                        return string.Join("\r\n", hex.Lines) + "\r\n";
                    case "getShaoLuMsg":
                        // The auths list is sent in a status envelope.
                        return "{\"status\":\"1\",\"list\":" + File.ReadAllText(Path.Combine(served, "auths.json")) + "}";
                    default:
                        // Any other call, such as addBurnNum, gets a bare success, and Calls still
                        // records it.
                        return "{\"status\":\"1\"}";
                }
            });
            // The form's calls go to BaseUrl, so Service has to run before the form makes any
            // call.
            Common.BaseUrl = responder.Url + "api/";
            return responder;
        }

        /// <summary>
        /// Picks the test line's port and presses Start.
        /// </summary>
        private static void Start(DownloadForm form)
        {
            MyComboBox serial = Ui.Field<MyComboBox>(form, "SerialComboBox");
            // The click refreshes the port list. Without it Port is not an item and SelectedItem
            // selects nothing.
            Ui.Click(serial);
            serial.SelectedItem = StandIns.Port;
            Ui.Field<SkinButton>(form, "StartButton").PerformClick();
            // A disabled Start button shows that the flow has begun.
            Assert.False(Ui.Field<SkinButton>(form, "StartButton").Enabled);
        }

        /// <summary>
        /// Waits for the flow to end and returns the step log.
        /// </summary>
        private static string End(DownloadForm form)
        {
            // The flow counts as ended only when the download thread has finished and Start is
            // enabled again. It is given up to 90 seconds.
            Ui.WaitFor(() => !DownloadForm.downloadThread.IsAlive && Ui.Field<SkinButton>(form, "StartButton").Enabled, 90);
            // Every flow, whether it succeeds or fails, must leave the serial port closed.
            Assert.False(DownloadForm.spService.IsOpen());
            return Ui.Field<SkinAlphaWaterTextBox>(form, "StepRichTextBox").Text;
        }

        private static JObject Held()
        {
            return JObject.Parse(File.ReadAllText(memory));
        }

        /// <summary>
        /// keyAddress null means no extra key record and no unlock value. exits is the count the
        /// device memory must report: 2 in the F28034 case, 1 elsewhere.
        /// </summary>
        private static void BurnsAndSucceeds(int product, HexFile hex, bool stm32, string keyAddress, int exits)
        {
            using (Service(hex))
            {
                // The line starts before the device, because Line waits until DeviceEnd exists.
                Process line = StandIns.Line();
                Process device = StandIns.Device(memory, stm32);
                try
                {
                    Ui.Run(() =>
                    {
                        DownloadForm form = Open(product);
                        Start(form);
                        string log = End(form);

                        Assert.EndsWith(Ui.Hint("download_success"), log);
                        Assert.Equal(100, Ui.Field<MyProgress>(form, "DownloadProgressBar").Value);
                    });
                }
                finally
                {
                    // Kept in finally, so a failed assertion still kills socat and the device and
                    // deletes the pty links.
                    StandIns.Stop(device, line);
                }
                // A copy, so adding the key record leaves hex.Records unchanged.
                Dictionary<string, string> expected = new Dictionary<string, string>(hex.Records);
                if (keyAddress != null)
                {
                    expected[keyAddress] = HexFile.Key;
                }
                JObject held = Held();
                // Both sides are sorted by address, so the order in which the device stored
                // records does not matter.
                Assert.Equal(expected.OrderBy(r => r.Key), held["records"].ToObject<Dictionary<string, string>>().OrderBy(r => r.Key));
                Assert.Equal(HexFile.Check.ToString("X8"), (string)held["check"]);
                Assert.Equal(exits, (int)held["exits"]);
                // unlock must be the key when a key address is expected, and absent (null)
                // otherwise.
                Assert.Equal(keyAddress == null ? null : HexFile.Key, (string)held["unlock"]);
            }
        }

        [Fact]
        public void Burn335WritesEveryRecordAndSucceeds()
        {
            BurnsAndSucceeds(0, new HexFile(12, 0x00300000, false), false, "0033FFF8", 1);
        }

        [Fact]
        public void Burn034BootsTwiceWritesEveryRecordAndSucceeds()
        {
            BurnsAndSucceeds(1, new HexFile(12, 0x003E8000, false), false, "003F7FF8", 2);
        }

        [Fact]
        public void BurnStm32WithExternalFlashWritesEveryRecordAndSucceeds()
        {
            // flashSize 1 writes the settings line.
            BurnsAndSucceeds(2, new HexFile(12, 0x08004000, true, 1), true, null, 1);
        }

        [Fact]
        public void BurnStm32WithoutSettingsLineSkipsTheExternalFlashAndSucceeds()
        {
            // A fresh STMSettings, so settings left by an earlier test cannot take the place of
            // the missing line.
            Common.settings = new STMSettings();
            BurnsAndSucceeds(2, new HexFile(12, 0x08004000, true, null), true, null, 1);
        }
   
        [Fact]
        public void StopDuringWritingLeavesBootAndReportsTheFailedBurn()
        {
            // 400 records make the writing long enough to be stopped partway.
            HexFile hex = new HexFile(400, 0x00300000, false);
            using (Responder responder = Service(hex))
            {
                Process line = StandIns.Line();
                Process device = StandIns.Device(memory, false);
                try
                {
                    Ui.Run(() =>
                    {
                        DownloadForm form = Open(0);
                        Start(form);
                        MyProgress progress = Ui.Field<MyProgress>(form, "DownloadProgressBar");
                        // Waiting past 55 percent puts the Stop click in the middle of writing
                        // records.
                        Ui.WaitFor(() => progress.Value > 55);
                        Ui.Field<SkinButton>(form, "StopButton").PerformClick();
                        string log = End(form);

                        Assert.Contains(Ui.Hint("discontinuing"), log);
                        // Even a stopped flow ends its log with OK.
                        Assert.EndsWith("OK", log);
                        Assert.True(progress.Value < 100);
                    });
                }
                finally
                {
                    StandIns.Stop(device, line);
                }
                Assert.Equal(1, (int)Held()["exits"]);
                // Some records but not necessarily all of them: at least 1 and at most 400.
                Assert.InRange(Held()["records"].Count(), 1, 400);
                // The failed burn is still reported through addBurnNum, with authId 101.
                Assert.Contains(responder.Calls, c => c.Key == "addBurnNum" && c.Value["authId"] == "101");
            }
        }

        [Fact]
        public void SilentDeviceEndsInCheckLineAndReportsTheFailedBurn()
        {
            // No device is started, so the line exists but nothing answers on it.
            using (Responder responder = Service(new HexFile(2, 0x00300000, false)))
            {
                Process line = StandIns.Line();
                try
                {
                    Ui.Run(() =>
                    {
                        DownloadForm form = Open(0);
                        Start(form);
                        Assert.EndsWith(Ui.Hint("check_line"), End(form));
                    });
                }
                finally
                {
                    StandIns.Stop(line);
                }
                // Even with no device answering, the burn is reported through addBurnNum.
                Assert.True(responder.Got("addBurnNum"));
            }
        }

        [Fact]
        public void RefusedLicenceEndsTheBurnBeforeTheDevice()
        {
            // Status "4" refuses the licence, and the log must then carry hex_err_3.
            using (Responder responder = Service(new HexFile(2, 0x00300000, false), "4"))
            {
                Process line = StandIns.Line();
                try
                {
                    Ui.Run(() =>
                    {
                        DownloadForm form = Open(0);
                        Start(form);
                        string log = End(form);

                        Assert.Contains(Ui.Hint("hex_err_3"), log);
                        Assert.EndsWith(Ui.Hint("load_file_fail"), log);
                    });
                }
                finally
                {
                    StandIns.Stop(line);
                }
                // After a refusal the hex file is never fetched.
                Assert.False(responder.Got("hex"));
            }
        }

        [Fact]
        public void PortListShowsThePromptAndIsListedAgainOnEachClick()
        {
            // Starts as null, so Stop, which skips null processes, still works if the body fails
            // before Line runs.
            Process line = null;
            try
            {
                Ui.Run(() =>
                {
                    MyComboBox serial = Ui.Field<MyComboBox>(Open(0), "SerialComboBox");
                    // Before the line exists, Port is not offered.
                    Assert.DoesNotContain(StandIns.Port, serial.Items.Cast<string>());
                    line = StandIns.Line();
                    Ui.Click(serial);

                    // After a click, the prompt comes first and stays selected, with Port listed
                    // after it.
                    Assert.Equal(Ui.Hint("selet_port"), serial.Items[0]);
                    Assert.Contains(StandIns.Port, serial.Items.Cast<string>());
                    Assert.Equal(0, serial.SelectedIndex);
                });
            }
            finally
            {
                StandIns.Stop(line);
            }
        }

        [Fact]
        public void ChoosingAProductLoadsItsBootFilesVariantsAndBurnInformation()
        {
            Ui.Run(() =>
            {
                DownloadForm form = Open(1);

                // Product 1 uses boot type 2, and its second boot file must match the served copy
                // byte for byte.
                Assert.Equal(2, Common.f_boottype);
                Assert.Equal(File.ReadAllBytes(Path.Combine(served, "boot", "F28034_boot2.bin")), Common.bootBytes_2);
                Assert.Equal(new object[] { "F28034-STD" }, Ui.Field<MyComboBox>(form, "NonStandardComboBox").Items.Cast<object>());
                // softwareId and the BurnTimes label come from the auths data for this product.
                Assert.Equal("201", Common.softwareId);
                Assert.Equal("20", Ui.Field<Label>(form, "BurnTimes").Text);
                Assert.Equal("2027-03-30", Ui.Field<Label>(form, "ExpiryDate").Text);
            });
        }

        [Fact]
        public void CutEncryptedFileGivesNoDataRatherThanAPart()
        {
            // A buffer of 1040 + 15 zero bytes must give null, not the part that could be read.
            Assert.Null(EncryptHelper.GetBytes(new byte[1040 + 15]));
        }

        [Fact]
        public void FrameWithBadCrcIsCountedAndRaisesNoFlag()
        {
            // The flag is cleared and the static receive state is set first, because
            // ReceiveMessage reads it.
            SerialService.ResetFlag();
            Common.chipType = 0;
            SerialService.receiveType = 2;
            SerialService.orderType = 1;
            byte[] frame = { 0xAA, 0x04, 0x01, 0x01, 0, 0 };
            // The CRC covers the first four bytes. Its low byte goes into byte 4 and its high byte
            // into byte 5.
            int crc = CRC16.CrcCalc_Table(frame.Select(b => (int)b).ToArray(), 4);
            frame[4] = (byte)crc;
            // The lowest bit of the high byte is flipped, so the CRC no longer matches.
            frame[5] = (byte)((crc >> 8) ^ 0x01);
            int errors = SerialService.RX_CRCERROR;

            SerialService.ReceiveMessage(frame);
            Assert.Equal(errors + 1, SerialService.RX_CRCERROR);
            Assert.False(SerialService.f_eraseflash);

            // Flipping the bit back restores the right CRC, and the same frame then sets
            // f_eraseflash.
            frame[5] ^= 0x01;
            SerialService.ReceiveMessage(frame);
            Assert.True(SerialService.f_eraseflash);
        }
    }
}
