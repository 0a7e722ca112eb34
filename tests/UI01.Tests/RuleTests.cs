/*
 * Tests that drive a live FormMain through the Ui helper against the meter on the port named by
 * Ui.Port. They check Modbus framing, unit-code mapping, span splitting, station-ID parsing,
 * logger rollover and input validation. Each test owns a Ui in a using block, whose Dispose closes
 * leftover dialogs, forms and the port. Register checks read the meter back through ui.Regs on the
 * shared Modbus_Poll.modbus. Actions that raise a modal box are started with Post and closed with
 * Answer, because Do would wait on the blocked UI thread.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UI01;
using Xunit;

namespace UI01.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Modbus sends the CRC low byte first, so the returned value 0xCDC5 appears on the wire as
        /// C5 then CD.
        /// </summary>
        [Fact]
        public void Modbus_Crc16_IsTheStandardOne()
        {
            // 01 03 00 00 00 0A goes out with C5 CD.
            Assert.Equal(0xCDC5, Modbus_Poll.CRC16(new byte[] { 1, 3, 0, 0, 0, 10 }, 6));
        }

        [Fact]
        public void Modbus_ExceptionReplySilenceAndWordOrder()
        {
            using (Ui ui = new Ui())
            {
                Modbus_Poll m = Modbus_Poll.modbus;
                ui.Do(() => m.Open(Ui.Port, 9600, 8, Parity.None, StopBits.One, 200, 200, 1, false));
                ushort[] r = new ushort[126];
                // Modbus allows at most 125 registers per read, so the meter answers 126 with
                // exception code 3, which modbusStatus reports.
                Assert.False(ui.Do(() => m.ReadUInt16(1, 0, 126, ref r))); // more than a frame holds
                Assert.Equal("Exception reply 3", m.modbusStatus);
                // Station 9 never answers, so the read ends after the 200 ms timeout given to
                // Open.
                Assert.False(ui.Do(() => m.ReadUInt16(9, 0, 1, ref r))); // no such station
                Assert.Equal("Timeout", m.modbusStatus);

                ui.Do(() => m.WriteSingleFloat(1, 0x0700, 1.0f));
                // With reorderFloat on, the high word of 1.0f (0x3F800000) lands at the lower
                // address.
                Assert.Equal(new ushort[] { 0x3F80, 0 }, ui.Regs(0x0700, 2));
                m.reorderFloat = false;
                ui.Do(() => m.WriteSingleFloat(1, 0x0700, 1.0f));
                Assert.Equal(new ushort[] { 0, 0x3F80 }, ui.Regs(0x0700, 2));
                float[] f = new float[1];
                // ReadFloat uses the same word order as the write, so it rebuilds 1.0f.
                Assert.True(ui.Do(() => m.ReadFloat(1, 0x0700, 1, ref f)));
                Assert.Equal(1.0f, f[0]);
                // Modbus_Poll.modbus is static and the Ui constructor does not reset reorderFloat,
                // so later tests would inherit false without this line.
                m.reorderFloat = true;
            }
        }

        [Fact]
        public void Quantity_UiAndFirmwareCodes_MapBothWays()
        {
            using (Ui ui = new Ui())
            {
                foreach (bool cmm in new[] { true, false })
                {
                    Ctrl_Profile.ctrl.unitEnableCMM = cmm;
                    // Group 1 has three entries when CMM units are enabled and two otherwise; the
                    // other groups are fixed.
                    int[] sizes = { 3, cmm ? 3 : 2, 2, 1, 1, 1 };
                    for (int group = 0; group < 6; group++)
                        for (int index = 0; index < sizes[group]; index++)
                        {
                            object[] a = { group, index, (short)0, (short)0 };
                            // output_quantity_ui_to_fw is overloaded, so the overload taking an
                            // int group is picked; Invoke writes its two out shorts back into a[2]
                            // and a[3].
                            typeof(FormMain).GetMethods(Ui.Any).Single(m => m.Name == "output_quantity_ui_to_fw" && m.GetParameters()[0].ParameterType == typeof(int)).Invoke(ui.Form, a);
                            object[] b = { a[2], a[3], 0, 0 };
                            typeof(FormMain).GetMethod("output_quantity_fw_to_ui", Ui.Any).Invoke(ui.Form, b);
                            // The round trip must return the same group and index, which fw_to_ui
                            // writes into b[2] and b[3].
                            Assert.Equal(new object[] { group, index }, new[] { b[2], b[3] });
                        }
                }
            }
        }

        [Fact]
        public void Spans_SplitIntoRegistersAndBack()
        {
            using (Ui ui = new Ui())
            {
                object[] a = { 12.34m, (short)0, (sbyte)0 };
                ui.Call("decimal_span_to_int", a);
                // The whole part and the hundredths both carry the sign, so 12.34 gives 12 and 34
                // and -12.34 gives -12 and -34.
                Assert.Equal(new object[] { (short)12, (sbyte)34 }, a.Skip(1));
                a = new object[] { -12.34m, (short)0, (sbyte)0 };
                ui.Call("decimal_span_to_int", a);
                Assert.Equal(new object[] { (short)-12, (sbyte)-34 }, a.Skip(1));
                object[] back = { 0.0, (short)-12, (sbyte)-34 };
                ui.Call("decimal_int_to_span", back);
                // The reverse adds hundredths to the whole part: -12 + (-34/100) = -12.34.
                Assert.Equal(-12.34, (double)back[0], 6);

                object[] ex = { -0.5m, (ushort)0, (short)0 };
                typeof(FormMain).GetMethods(Ui.Any).Single(m => m.Name == "decimal_span_to_int_ex" && m.GetParameters().Length == 3).Invoke(ui.Form, ex);
                // The three-argument form turns -0.5 into 0xFFFF and -5.
                Assert.Equal(new object[] { (ushort)0xFFFF, (short)-5 }, ex.Skip(1));
                object[] exBack = { 0.0, (ushort)0xFFFF, (short)-5 };
                typeof(FormMain).GetMethods(Ui.Any).Single(m => m.Name == "decimal_int_to_span_ex" && m.GetParameters().Length == 3).Invoke(ui.Form, exBack);
                Assert.Equal(-0.5, (double)exBack[0], 6);
                object[] exHundredths = { 12.34m, (ushort)0, (short)0, (sbyte)0 };
                typeof(FormMain).GetMethods(Ui.Any).Single(m => m.Name == "decimal_span_to_int_ex" && m.GetParameters().Length == 4).Invoke(ui.Form, exHundredths);
                Assert.Equal(new object[] { (ushort)0, (short)12, (sbyte)34 }, exHundredths.Skip(1));
                object[] big = { 0.0, (ushort)1, (short)0, (sbyte)25 };
                typeof(FormMain).GetMethods(Ui.Any).Single(m => m.Name == "decimal_int_to_span_ex" && m.GetParameters().Length == 4).Invoke(ui.Form, big);
                // The ushort is the upper part: 1 * 65536 + 0 + 25/100 = 65536.25.
                Assert.Equal(65536.25, (double)big[0], 6);
            }
        }

        [Fact]
        public void Connect_TakesTheStationFromTheTwoCharactersBeforeTheEnd_OrKeepsIt()
        {
            using (Ui ui = new Ui())
            {
                // The station string is written directly, then the port is closed so the menu's
                // Open starts from a closed port.
                ui.Do(() => Modbus_Poll.modbus.Open(Ui.Port, 9600, 8, Parity.None, StopBits.One, 300, 300, 3, false));
                ui.Do(() => Ctrl_Profile.ctrl.string_to_reg("XY-42", 0x30));
                ui.Do(() => Modbus_Poll.modbus.Close());
                ui.Connect();
                // Connecting reads the string at 0x30, and "XY-42" yields station 42.
                Assert.Equal(42, Ctrl_Profile.ctrl.serialStationID);

                // A one-character station string keeps the station, and the outputs are still
                // read, through Interface > Open and through the Config dialog's Open.
                ui.Do(() => Ctrl_Profile.ctrl.string_to_reg("7", 0x30));
                OutputConfig[] cfg = (OutputConfig[])ui.Field("OutputCfg");
                foreach (bool dialog in new[] { false, true })
                {
                    ui.Click("openToolStripMenuItem");
                    // Zeroing lowerOutRange before each open lets the wait below prove the outputs
                    // were read again.
                    cfg[0].lowerOutRange = 0;
                    if (dialog)
                    {
                        // The Config dialog is modal, so the click is posted rather than awaited.
                        ui.Post(() => ui.Menu("configToolStripMenuItem").PerformClick());
                        Form d = ui.Dialog();
                        ui.Do(() => ((Button)d.Controls.Find("buttonOpen", true).Single()).PerformClick());
                    }
                    else
                        ui.Connect();
                    ui.Until(() => cfg[0].lowerOutRange == 4);
                    // The one-character string "7" leaves the station at 42.
                    Assert.Equal(42, Ctrl_Profile.ctrl.serialStationID);
                }
                // Rewrites the five station-string words at 0x30, so the next Ui connects with
                // them instead of "7".
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 0x30, 5, new ushort[] { 0x3141, 0x3332, 0x3534, 0x302D, 0x0031 }));
            }
        }

        [Fact]
        public void Logger_AveragesEachIntervalAndRollsOverToANewFile()
        {
            using (Ui ui = new Ui())
            {
                string log = Ui.TempFile("roll.csv"), next = Ui.TempFile("roll_002.csv");
                // Each logged row averages two samples.
                ui.SetField("plot_logger_interval", 2);
                Assert.True((bool)ui.Call("plot_logger_create_file", log));
                ui.SetField("LogEnable", true);
                ui.Call("plot_add", new float[] { 1, 3, 0, 0 });
                ui.Call("plot_add", new float[] { 2, float.NaN, 0, 0 });
                // Putting the counter at 3600 makes the next sample go to roll_002.csv.
                ui.SetField("plot_logger_data_counter", 3600); // the file is full
                ui.Call("plot_add", new float[] { 5, 5, 0, 0 });
                // Column 0 averages 1 and 2 to 1.5; column 1 gets NaN because one of its samples
                // was NaN.
                Assert.Equal("1.5,NaN", string.Join(",", File.ReadAllLines(log)[1].Split(',').Skip(1)));
                Assert.True(File.Exists(next));
                ui.SetField("LogEnable", false);
                ui.Call("plot_logger_close_file");
                // The rolled file holds a single line after closing.
                Assert.Equal(1, File.ReadAllLines(next).Length);
            }
        }

        [Fact]
        public void Output_AlarmPointsOutOfOrder_AreRefusedUnwritten()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageOutput");
                ui.Do(() =>
                {
                    ui.Get<CheckBox>("checkBoxAlarmEnable1").Checked = true;
                    ui.Get<NumericUpDown>("numericUpDownSwitchUpper1").Value = 5;
                    ui.Get<NumericUpDown>("numericUpDownSwitchLower1").Value = 5;
                });
                Button apply = ui.Get<Button>("buttonOutputApply1");
                ui.Post(() => apply.PerformClick());
                // Answer returns the caption and text and closes the box with OK.
                Assert.Equal("Data Check: Invalid Alarm Point (Must Upper > Lower), Setting Not Written", ui.Answer());
                // Registers 87 and 90 keep 0 and 400, showing nothing from the refused block was
                // written.
                Assert.Equal(0, ui.Regs(82 + 5, 1)[0]);
                Assert.Equal(400, ui.Regs(82 + 8, 1)[0]);

                // OUT2 writes neither its block nor its span decimals (144).
                ui.Do(() =>
                {
                    ui.Get<NumericUpDown>("numericUpDownAnalogUpper2").Value = 150.5m;
                    ui.Get<NumericUpDown>("numericUpDownSwitchUpper2").Value = 5;
                    ui.Get<NumericUpDown>("numericUpDownSwitchLower2").Value = 5;
                });
                Button apply2 = ui.Get<Button>("buttonOutputApply2");
                ui.Post(() => apply2.PerformClick());
                Assert.Equal("Data Check: Invalid Alarm Point (Must Upper > Lower), Setting Not Written", ui.Answer());
                // Register 144 stays 0 and registers 109–110 stay 0 and 80, even though the analog
                // upper of 150.5 needs decimals.
                Assert.Equal(new ushort[] { 0, 0, 80 }, ui.Regs(144, 1).Concat(ui.Regs(106 + 3, 2)).ToArray());
            }
        }

        /// <summary>
        /// A pressure of 5 is below the 10 mBar limit, and "wet" is not a number.
        /// </summary>
        [Theory]
        [InlineData("textBox_Pressure", "5", "Value of Pressure from 10mBar to 10000mBar")]
        [InlineData("textBox_RelativeHumidity", "wet", "Value of Relative Humidity is invalid")]
        public void Process_ValuesOutOfRangeOrNotNumbers_AreRefused(string box, string text, string message)
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageSetting");
                ui.Do(() => ui.Get<TextBox>(box).Text = text);
                Button apply = ui.Get<Button>("buttonProcess_Apply");
                ui.Post(() => apply.PerformClick());
                Assert.Equal("Input Error: " + message, ui.Answer());
                // Register 40978 still holds 0x447D after the refusal.
                Assert.Equal(0x447D, ui.Regs(40978, 1)[0]);
            }
        }

        [Fact]
        public void Information_AFieldShowingNA_IsNotWritten()
        {
            using (Ui ui = new Ui())
            {
                JobTests.Factory(ui);
                ui.Select("tabPageInfo");
                // TempFile deletes any earlier book, so the write starts with no file.
                string book = Ui.TempFile("na.xls");
                ui.SetField("ExcelFilePath", book);
                Button write = ui.Get<Button>("buttonInfo_Write");
                ui.Post(() => write.PerformClick());
                Assert.Equal("Data Error: Data Field Invalid, Data not Log", ui.Answer());
                // The button is re-enabled after the refusal; waiting for it keeps the status
                // check from running too early.
                ui.Until(() => write.Enabled);
                Assert.NotEqual("Write Data To Excel", Ctrl_Profile.ctrl.ctrlStatus);
            }
        }
    }
}
