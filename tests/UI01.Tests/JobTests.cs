/*
 * xUnit tests that drive the main form through its controls and then check what the controls show
 * and the raw 16-bit register words. Most tests connect, switch to a tab, press buttons or fill
 * the dialogs those buttons open, and compare the resulting words with the expected command codes
 * and scaled values. Words and Float convert a float to and from two words, high word first.
 * Factory switches factory mode on through the About dialog, and the tests that use the Factory
 * tab call it first. Ctrl_Profile.ctrl and Modbus_Poll.modbus are static, so a value one test
 * leaves behind is still there in the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using UI01;
using Xunit;

namespace UI01.Tests
{
    /// <summary>One test a job of the program, each through its own controls against
    /// the meter stand-in. Registers a test changes are put back at its end.</summary>
    public class JobTests
    {
        /// <summary>
        /// Returns the page titles currently in tabControlMain, in order, so tests can see pages
        /// appear: the start test expects five titles without Totalizer, and after Connect
        /// Totalizer is among them.
        /// </summary>
        static string[] Tabs(Ui ui)
        {
            TabControl tabs = ui.Get<TabControl>("tabControlMain");
            return ui.Do(() => tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
        }

        /// <summary>
        /// Takes the IEEE 754 bit pattern of f and returns it high word first; 1.0f has the bits
        /// 0x3F800000 and gives {0x3F80, 0x0000}, the order in which the tests compare register
        /// pairs, for example Words(80f) after the 0x0601 word.
        /// </summary>
        static ushort[] Words(float f)
        {
            uint u = BitConverter.ToUInt32(BitConverter.GetBytes(f), 0);
            return new[] { (ushort)(u >> 16), (ushort)u };
        }

        static float Float(ushort[] r)
        {
            // r[0] is the high word and r[1] the low word, as Words returns them, so
            // Float(Words(x)) gives x back; {0x3F80, 0} gives 1.0f.
            return BitConverter.ToSingle(BitConverter.GetBytes((uint)r[0] << 16 | r[1]), 0);
        }

        /// <summary>
        /// The About dialog is modal, so the menu click is started through Post, and the check box
        /// and OK are handled afterwards on the open dialog. The box is ticked before OK because
        /// AboutBox writes the flag only when OK is clicked.
        /// </summary>
        public static void Factory(Ui ui)
        {
            ui.Post(() => ui.Menu("aboutToolStripMenuItem").PerformClick());
            Form about = ui.Dialog();
            ui.Do(() =>
            {
                ((CheckBox)about.Controls.Find("checkBoxFactoryMode", true).Single()).Checked = true;
                ((Button)about.Controls.Find("okButton", true).Single()).PerformClick();
            });
            // The next step must wait until the modal dialog has closed, because the main form
            // does not take input while the dialog is shown.
            ui.Until(() => !about.Visible);
        }

        [Fact]
        public void Start_ShowsFiveTabsTitleAndReady()
        {
            using (Ui ui = new Ui())
            {
                // Before Connect neither Totalizer nor Factory is present, so exactly these five
                // titles are expected.
                Assert.Equal(new[] { "Monitor", "Output", "Setting", "Interpolation", "Information" }, Tabs(ui));
                Assert.Equal("renleTo-FTM94/95-UI-20211203-1.0.3", ui.Do(() => ui.Form.Text));
                StatusStrip status = ui.Do(() => ui.Form.Controls.OfType<StatusStrip>().Single());
                Assert.Equal("Ready", ui.Do(() => status.Items[0].Text));
            }
        }

        [Fact]
        public void Connect_ReadsStationOutputsTotalizerAndCloses()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // After Connect the title ends with the station found, 1, and serialStationID
                // holds the same number.
                Assert.Equal("renleTo-FTM94/95-UI-20211203-1.0.3  Station 1*", ui.Do(() => ui.Form.Text));
                Assert.Equal(1, Ctrl_Profile.ctrl.serialStationID);
                Assert.Equal(4, ui.Do(() => ((OutputConfig[])ui.Field("OutputCfg"))[0].lowerOutRange));
                Assert.Contains("Totalizer", Tabs(ui));
                Assert.Equal("Cl&ose", ui.Menu("openToolStripMenuItem").Text);
                // The same menu item opens and closes the port, and its text switches between
                // Cl&ose and &Open, where the ampersand marks the access key.
                ui.Click("openToolStripMenuItem");
                Assert.False(Ctrl_Profile.ctrl.portOpen);
                Assert.Equal("&Open", ui.Menu("openToolStripMenuItem").Text);
            }
        }

        [Fact]
        public void Monitor_PlotsValuesWritesUnitAndStopsOnLostLink()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // Right after Connect the first value label shows 12.50 with two decimals, while
                // the log test later finds the same value written as 12.5.
                Assert.Equal("12.50", ui.Get<Label>("labelValue1").Text);
                Chart chart = ui.Get<Chart>("chart1");
                // The count is taken first, so the wait below shows that polling keeps adding
                // points, not merely that some points exist.
                int points = ui.Do(() => chart.Series[0].Points.Count);
                ui.Until(() => chart.Series[0].Points.Count > points, 3000);
                TrackBar x = ui.Get<TrackBar>("trackBar_XZoom");
                ui.Do(() => x.Value = 0);
                // With the X zoom trackbar at 0, the visible X window, AxisX.ScaleView.Size, must
                // be 10.
                Assert.Equal(10, ui.Do(() => chart.ChartAreas[0].AxisX.ScaleView.Size));

                Thread.Sleep(600); // past the window in which the program sets the unit itself
                ComboBox unit = ui.Get<ComboBox>("comboBoxOutUnit1");
                // Index 1 must put 1 into register 0x9A, and index 0 must put 0 back, so the
                // selected index is what gets written.
                ui.Do(() => unit.SelectedIndex = 1);
                Assert.Equal(1, ui.Regs(0x9A, 1)[0]);
                ui.Do(() => unit.SelectedIndex = 0);
                Assert.Equal(0, ui.Regs(0x9A, 1)[0]);

                ui.Do(() => Ctrl_Profile.ctrl.unitTargetStationID = 9); // the meter stops answering
                // The lost link has to show this message text, close the port and turn the menu
                // back to &Open.
                Assert.Equal("Modbus Error: Modbus Communication Error, Stop Polling.", ui.Answer());
                Assert.False(ui.Do(() => Modbus_Poll.modbus.IsOpen()));
                Assert.Equal("&Open", ui.Menu("openToolStripMenuItem").Text);
            }
        }

        [Fact]
        public void Log_WritesAveragedRows_Export_Clear()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // One-second polling lets the 3.5 s wait below log at least two data rows under
                // the header, hence rows.Length >= 3.
                ui.Click("ToolStripMenuItem_1_second");
                string log = Ui.TempFile("log.csv"), export = Ui.TempFile("export.csv");
                Button logButton = ui.Get<Button>("buttonLog");
                ui.Post(() => logButton.PerformClick());
                ui.ChooseFile(log);
                ui.Until(() => logButton.Text == "Log (ON)");
                Thread.Sleep(3500);
                ui.Do(() => logButton.PerformClick());
                Assert.Equal("Log (OFF)", ui.Do(() => logButton.Text));
                string[] rows = File.ReadAllLines(log);
                Assert.Equal("Time,OUT1 Velocity,OUT2 Temperature", rows[0]);
                Assert.True(rows.Length >= 3, rows.Length.ToString());
                string[] cells = rows[1].Split(',');
                // OUT1 is compared as text, but OUT2 is compared to four decimal places, because
                // 25.3 has no exact binary float value.
                Assert.Equal("12.5", cells[1]);
                Assert.Equal(25.3, double.Parse(cells[2]), 4);

                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 2, 2, Words(float.NaN))); // OUT2 has no value for a while
                Thread.Sleep(1500);
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 2, 2, Words(25.3f)));
                Button exportButton = ui.Get<Button>("buttonExport");
                ui.Post(() => exportButton.PerformClick());
                ui.ChooseFile(export);
                // The export needs a header and at least three rows, and one row must show NaN for
                // OUT2, the value the meter held during the 1.5 s gap above.
                ui.Until(() => File.Exists(export) && File.ReadAllLines(export).Length >= 4);
                Assert.Equal("Time,OUT1 Velocity,OUT2 Temperature", File.ReadAllLines(export)[0]);
                Assert.Contains(File.ReadAllLines(export), l => l.EndsWith(",12.5,NaN"));

                Chart chart = ui.Get<Chart>("chart1");
                ui.ClickButton("buttonClear");
                // The wait ends only when the series is back to exactly one point, which shows
                // that Clear dropped the earlier points.
                ui.Until(() => chart.Series[0].Points.Count == 1, 3000);
            }
        }

        [Fact]
        public void Output_AppliesOut1AndOut2AndShowsThemAgain()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageOutput");
                NumericUpDown span = ui.Get<NumericUpDown>("numericUpDownAnalogUpper1");
                NumericUpDown pulse = ui.Get<NumericUpDown>("numericUpDownPulseUpper2");
                Assert.Equal(50m, ui.Do(() => span.Value));
                Assert.Equal(100m, ui.Do(() => pulse.Value));
                ui.Do(() => { span.Value = 60; pulse.Value = 90; });
                ui.ClickButton("buttonOutputApply1");
                ui.ClickButton("buttonOutputApply2");
                // Both values go out as plain integers: the OUT1 span 60 to register 82+4 and the
                // OUT2 pulse upper value 90 to register 106+2.
                Assert.Equal(60, ui.Regs(82 + 4, 1)[0]);
                Assert.Equal(90, ui.Regs(106 + 2, 1)[0]);
                ui.Do(() => { span.Value = 1; pulse.Value = 1; });
                // Leaving the tab and coming back makes the page show the registers again, so 60
                // and 90 can only come from the meter, since the controls were set to 1 just
                // before.
                ui.Select("tabPageSetting");
                ui.Select("tabPageOutput");
                Assert.Equal(60m, ui.Do(() => span.Value));
                Assert.Equal(90m, ui.Do(() => pulse.Value));
                ui.Do(() => { span.Value = 50; pulse.Value = 100; });
                ui.ClickButton("buttonOutputApply1");
                ui.ClickButton("buttonOutputApply2");
                Assert.Equal(100, ui.Regs(106 + 2, 1)[0]);

                // An OUT2 span of -20..150 (high words at 1192) is shown and applied back.
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 106 + 3, 2, new ushort[] { 0xFFEC, 150 }) && Modbus_Poll.modbus.WriteUInt16(1, 1192, 2, new ushort[] { 0, 0xFFFF }));
                ui.Select("tabPageSetting");
                ui.Select("tabPageOutput");
                // The low word 0xFFEC with the high word 0xFFFF at 1192 makes 0xFFFFFFEC, which is
                // -20, while 150 with a high word of 0 stays 150.
                Assert.Equal(-20m, ui.Get<NumericUpDown>("numericUpDownAnalogLower2").Value);
                // The low words are overwritten with 0 and 80 before Apply, so finding 0xFFEC and
                // 150 again shows that Apply wrote the values the form displayed.
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 106 + 3, 2, new ushort[] { 0, 80 }));
                ui.ClickButton("buttonOutputApply2");
                Assert.Equal(new ushort[] { 0xFFEC, 150 }, ui.Regs(106 + 3, 2));
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 106 + 3, 2, new ushort[] { 0, 80 }) && Modbus_Poll.modbus.WriteUInt16(1, 1192, 2, new ushort[] { 0, 0 }));

                // Expansion span without decimal span: an OUT1 switch point of -0.5 keeps its high word.
                ui.Do(() => Modbus_Poll.modbus.WriteSingleUInt16(1, 0x0613, 0x1B4F) && Modbus_Poll.modbus.WriteSingleUInt16(1, 82 + 7, 0xFFFB)
                    && Modbus_Poll.modbus.WriteSingleUInt16(1, 0x04A3, 0xFFFF) && Ctrl_Profile.ctrl.fts_factory_unlock());
                ui.Select("tabPageSetting");
                ui.Select("tabPageOutput");
                // Read as a signed 16-bit value, 0xFFFB is -5, so the expected -0.5 means the
                // switch point is shown with one decimal place.
                Assert.Equal(-0.5m, ui.Get<NumericUpDown>("numericUpDownSwitchLower1").Value);
                ui.Do(() => Modbus_Poll.modbus.WriteSingleUInt16(1, 0x0613, 0x1BCF) && Modbus_Poll.modbus.WriteSingleUInt16(1, 82 + 7, 50)
                    && Modbus_Poll.modbus.WriteSingleUInt16(1, 0x04A3, 0));
            }
        }

        [Fact]
        public void Setting_AppliesProcessDisplayProtocolAndHeldOffsetReset()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageSetting");
                TextBox pressure = ui.Get<TextBox>("textBox_Pressure");
                Assert.Equal("1013.25", ui.Do(() => pressure.Text));
                ui.Do(() => pressure.Text = "1000");
                ui.ClickButton("buttonProcess_Apply");
                // The pressure text goes out as a float in the two words at 40978, which Float
                // turns back into 1000.
                Assert.Equal(1000f, Float(ui.Regs(40978, 2)));

                ComboBox line2 = ui.Get<ComboBox>("comboBoxDispLine2");
                ui.Do(() => line2.SelectedIndex = 5);
                ui.ClickButton("buttonMisc_Apply");
                Assert.Equal(0x50, ui.Regs(456, 1)[0]);

                NumericUpDown id = ui.Get<NumericUpDown>("numericUpDownDeviceID");
                ui.Do(() => id.Value = 5);
                ui.ClickButton("buttonSettingApply");
                // Apply writes the whole block of six words from 0x0620, so the words after the
                // device ID 5 are checked as well.
                Assert.Equal(new ushort[] { 5, 0, 0, 0x447D, 0x5000, 11440 }, ui.Regs(0x0620, 6));

                ui.Hold("buttonParameterAdj_Apply", 2400); // held: the flow offset reset
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Write Flow Offset Parameter");
                Assert.Equal(new ushort[] { 0x0407, 0 }, ui.Regs(0x0600, 2));

                TextBox k = ui.Get<TextBox>("textBox_SlopeK");
                ui.Do(() => k.Text = "1.5");
                ui.Hold("buttonParameterAdj_Apply", 50); // a click: the span K is written
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Write Process Parameters");
                // The tab round trip shows the page again, so K appearing as 1.5000 proves the
                // value reached the meter; the next line puts 1.0 back.
                ui.Select("tabPageOutput");
                ui.Select("tabPageSetting");
                Assert.Equal("1.5000", ui.Do(() => k.Text));
                ui.Do(() => Modbus_Poll.modbus.WriteSingleFloat(1, 40996, 1f));

                // A temperature offset shown in °F is a difference: 1.8 °F goes out as 1 °C.
                ui.Do(() => { line2.SelectedIndex = 7; ui.Get<NumericUpDown>("numericUpDownTempOffset").Value = 1.8m; Ctrl_Profile.ctrl.ctrlStatus = ""; });
                // ctrlStatus was cleared together with the settings above, so the wait below sees
                // the status set by this write and not the one left over from the earlier write.
                ui.Hold("buttonParameterAdj_Apply", 50);
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Write Process Parameters");
                Assert.Equal(1.0, Float(ui.Regs(448, 2)), 4);
                ui.Do(() => Modbus_Poll.modbus.WriteSingleFloat(1, 448, -0.1f));

                ui.Do(() => { pressure.Text = "1013.25"; line2.SelectedIndex = 6; id.Value = 1; });
                ui.ClickButton("buttonProcess_Apply");
                ui.ClickButton("buttonMisc_Apply");
                ui.ClickButton("buttonSettingApply");
                Assert.Equal(1, ui.Regs(0x0620, 1)[0]);
            }
        }

        [Fact]
        public void Interpolation_ReadsTableWritesDeletesAndClears()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageInterpolation");
                DataGridView grid = ui.Get<DataGridView>("dataGridViewInterpolation");
                // Grid cells hold text with two decimals, not numbers.
                Assert.Equal("10.00", ui.Do(() => grid.Rows[0].Cells[0].Value));
                Assert.Equal("19.80", ui.Do(() => grid.Rows[1].Cells[1].Value));
                TextBox std = ui.Get<TextBox>("textBoxFLstd");
                ui.Do(() => std.Text = "12.5");
                // The KeyPress handler is given '\r', the character that Enter produces, so the
                // standard value is taken before Write is pressed.
                ui.Call("textBoxFLstd_KeyPress", std, new KeyPressEventArgs('\r'));
                ui.ClickButton("buttonWrite_Interpolation");
                // 12.5 goes out as 1250, scaled by 100, after the command word 0x0902.
                Assert.Equal(new ushort[] { 0x0902, 1250 }, ui.Regs(0x0600, 2));
                // Row 1 is clicked, then the column header (row -1); the 1 expected after Delete
                // shows that the header click does not replace the chosen row.
                ui.Call("dataGridViewInterpolation_CellClick", grid, new DataGridViewCellEventArgs(0, 1));
                ui.Call("dataGridViewInterpolation_CellClick", grid, new DataGridViewCellEventArgs(0, -1)); // then the header
                ui.ClickButton("buttonInterpolation_Delete");
                Assert.Equal(new ushort[] { 0x0901, 1 }, ui.Regs(0x0600, 2));
                ui.ClickButton("buttonInterpolation_ClearAll");
                // Clear all uses the same command word as Delete, with 0xFFFF in place of a row
                // index.
                Assert.Equal(new ushort[] { 0x0901, 0xFFFF }, ui.Regs(0x0600, 2));
            }
        }

        [Fact]
        public void Information_ShowsMeterAndAppendsRowsToWorkbook()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageInfo");
                Assert.Equal("FM-2000", ui.Get<Label>("labelInfo_ModelName").Text);
                Assert.Equal("A12345-01", ui.Get<Label>("labelInfo_SerialNo").Text);
                Assert.Equal("1.0.3", ui.Get<Label>("labelInfo_FwVer").Text);
                Assert.Equal("BEEF", ui.Get<Label>("labelInfo_FwChkSum").Text);
                Assert.Equal("0.2", ui.Get<Label>("labelInfo_FlowOffset").Text);

                Factory(ui);
                string book = Ui.TempFile("info.xls");
                Button open = ui.Get<Button>("buttonInfo_Open");
                ui.Post(() => open.PerformClick());
                ui.ChooseFile(book);
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Write Data To Excel" && open.Enabled);
                ui.ClickButton("buttonInfo_Write");
                using (FileStream f = File.OpenRead(book))
                {
                    ISheet sheet = new HSSFWorkbook(f).GetSheet("Information");
                    // LastRowNum counts from zero, so 2 means three rows: the column names in row
                    // 0, with Model first, and two data rows, with the model in column 0 and the
                    // checksum in column 3.
                    Assert.Equal(2, sheet.LastRowNum);
                    Assert.Equal("Model", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("FM-2000", sheet.GetRow(2).GetCell(0).StringCellValue);
                    Assert.Equal("BEEF", sheet.GetRow(1).GetCell(3).StringCellValue);
                }
            }
        }

        [Fact]
        public void Totalizer_SwitchesResetsAndSetsUserUnit()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("tabPageTotalizer");
                TextBox count1 = ui.Get<TextBox>("textBox_total1_accumulation_flow1");
                Assert.Equal("12345", ui.Do(() => count1.Text));
                Assert.Equal("User", ui.Get<ComboBox>("comboBox_totalizer_factor2").Text);

                ui.ClickButton("button_totalizer_enable"); // on to off
                // The word goes from 0x23 to 0x20 and back again, so the switch clears and then
                // sets the two low bits, 0x03.
                Assert.Equal(new ushort[] { 0x0B01, 0x20 }, ui.Regs(0x0600, 2));
                ui.ClickButton("button_totalizer_enable");
                Assert.Equal(new ushort[] { 0x0B01, 0x23 }, ui.Regs(0x0600, 2));

                ui.Hold("button_total1_reset", 2400); // held: reset to zero, after a question
                Assert.Equal("User Confirm: Reset Totalizer1 Counter, Continue?", ui.Answer(DialogResult.Yes));
                ui.Until(() => count1.Text == "0");
                // The reset is checked on screen and as two zero words at 0x0480, and the next
                // line writes 12345 back as one 32-bit value.
                Assert.Equal(new ushort[] { 0, 0 }, ui.Regs(0x0480, 2));
                ui.Do(() => Modbus_Poll.modbus.WriteSingleInt32(1, 0x0480, 12345));

                TextBox count2 = ui.Get<TextBox>("textBox_total1_accumulation_flow2");
                ui.Hold("button_total2_reset", 50); // a click: the counter is set to the value entered
                // The dialog opened by the short click takes the new count in textBoxValue1.
                ui.Fill(ui.Dialog(), "textBoxValue1", "123456789");
                // The tab round trip shows the page again, so the count seen next comes from the
                // meter.
                ui.Select("tabPageInfo");
                ui.Select("tabPageTotalizer");
                Assert.Equal("123456789", ui.Do(() => count2.Text));
                ui.Do(() => Modbus_Poll.modbus.WriteSingleInt32(1, 0x0482, 678));

                Label unit2 = ui.Get<Label>("textBox_total1_accumulation_unit2");
                // The double-click handler opens a modal dialog for the unit text, so it is posted
                // and the dialog is filled afterwards.
                ui.Post(() => ui.Call("textBox_total1_accumulation_unit2_DoubleClick", unit2, EventArgs.Empty));
                ui.Fill(ui.Dialog(), "textBoxUnit", "gal");
                ui.Until(() => unit2.Text == "gal");
                // regs_to_string turns the four words at 0x0494 back into text, so gal must have
                // reached the meter; the next line writes lb there again.
                Assert.Equal("gal", Ctrl_Profile.ctrl.regs_to_string(ui.Regs(0x0494, 4)));
                ui.Do(() => Ctrl_Profile.ctrl.string_to_reg("lb", 0x0494));
            }
        }

        [Fact]
        public void About_FactoryModeAddsTabAndMenuOnce_SetDacStoresPoints()
        {
            using (Ui ui = new Ui())
            {
                Factory(ui);
                // The second pass opens the dialog with the box already ticked, because AboutBox
                // reads the flag when it is built; the Factory tab and the menu item must still
                // appear only once.
                Factory(ui);
                Assert.Equal(1, Tabs(ui).Count(t => t == "Factory"));
                ToolStripMenuItem file = ui.Menu("fileToolStripMenuItem");
                Assert.Equal(1, ui.Do(() => file.DropDownItems.Cast<ToolStripItem>().Count(i => i.Text == "Set DAC Calib Points")));

                // The item named dynamicItem opens the modal SetDAC dialog, whose gridPoints and
                // buttonOK are used below.
                ui.Post(() => ui.Menu("dynamicItem").PerformClick());
                Form dac = ui.Dialog();
                ui.Do(() =>
                {
                    DataGridView grid = (DataGridView)dac.Controls.Find("gridPoints", true).Single();
                    grid.Rows[2].Cells[1].Value = "21000"; // Volt B, point 2
                    ((Button)dac.Controls.Find("buttonOK", true).Single()).PerformClick();
                });
                ui.Until(() => !dac.Visible);
                // In SetDAC's row order, row 2 is factoryCalibDacPointValueVoltB and cell 1 is its
                // second point, so OK must have copied 21000 into index 1 of the profile's own
                // array.
                Assert.Equal(21000, Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB[1]);
            }
        }

        [Fact]
        public void FactoryDac_EntersStoresPointsPulseAndLeaves()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // The two date words are saved here and written back at the end, because leaving
                // DAC mode writes the current year into 0x027C, which is checked below.
                ushort[] date = ui.Regs(0x027C, 2);
                Factory(ui);
                ui.Select("tabPageFactory");
                Assert.DoesNotContain(true, new[] { "buttonCh1Volt", "buttonCh1Curr", "buttonCh2Volt", "buttonCh2Curr", "buttonCh3Pulse",
                    "textBoxAnalogOutput" }.Select(n => ui.Get<Control>(n).Enabled)); // DAC mode not entered yet
                ui.ClickButton("buttonAnalogOutputCalib");
                Assert.Equal("Disable", ui.Get<Button>("buttonAnalogOutputCalib").Text);
                Assert.Equal(new ushort[] { 0x0102, 2 }, ui.Regs(0x0600, 2)); // points reset for 2 points
                TextBox value = ui.Get<TextBox>("textBoxAnalogOutput");
                ui.Do(() => value.Text = "1.02");
                ui.Call("textBoxAnalogOutput_KeyPress", value, new KeyPressEventArgs('\r'));
                // The point (CH1 voltage, point 0, first basic code of set B for hardware 0x0B) went
                // out, then the output of point 1: the command registers hold both, overlaid.
                Assert.Equal(new ushort[] { 0x0103, 0, 60000, 6000 }.Concat(Words(1.02f)), ui.Regs(0x0600, 6));

                ui.ClickButton("buttonCh3Pulse");
                Assert.Equal(new ushort[] { 0x0110, 100 }, ui.Regs(0x0600, 2));
                ui.Do(() => value.Text = "100.5");
                // A value entered on the pulse channel ends the session: the button reads Enable
                // again and the words 0x0101 and 0 are sent.
                ui.Call("textBoxAnalogOutput_KeyPress", value, new KeyPressEventArgs('\r'));
                Assert.Equal("Enable", ui.Get<Button>("buttonAnalogOutputCalib").Text);
                Assert.Equal(new ushort[] { 0x0101, 0 }, ui.Regs(0x0600, 2)); // DAC mode left
                Assert.Equal(DateTime.Now.Year, ui.Regs(0x027C, 1)[0]);
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 0x027C, 2, date));
            }
        }

        [Fact]
        public void FactoryCalibData_MnfModeBackupBoardTemperatureFlowTable()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ushort[] date = ui.Regs(0x027C, 2);
                Factory(ui);
                ui.Select("tabPageFactory");
                ui.ClickButton("buttonSET_MNF_Mode");
                // Setting MNF mode writes 1 to 0x0626 and shows buttonMNF_Done.
                Assert.Equal(1, ui.Regs(0x0626, 1)[0]);
                Assert.True(ui.Get<Button>("buttonMNF_Done").Visible);
                ui.Do(() => Ctrl_Profile.ctrl.unitTargetStationID = 9); // no meter answers: the target stays
                ui.ClickButton("buttonMNF_Done");
                // With no meter answering, MNF Done leaves the target ID at 9; once it is set back
                // to 1, the second click clears 0x0626 and reports success.
                Assert.Equal(9, Ctrl_Profile.ctrl.unitTargetStationID);
                ui.Do(() => Ctrl_Profile.ctrl.unitTargetStationID = 1);
                ui.ClickButton("buttonMNF_Done");
                Assert.Equal(0, ui.Regs(0x0626, 1)[0]);
                Assert.Equal("Set Manufacturing Done OK", Ctrl_Profile.ctrl.ctrlStatus);

                ui.ClickButton("buttonAll_Backup");
                Assert.Equal("Backup Database OK", Ctrl_Profile.ctrl.ctrlStatus);
                Assert.Equal(new ushort[] { 0x0207, 1 }, ui.Regs(0x0600, 2));
                ui.Do(() => Modbus_Poll.modbus.WriteUInt16(1, 0x027C, 2, date));

                ui.Hold("button_Upper_Point", 100);
                ui.Fill(ui.Dialog(), "textBoxValue1", "80");
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Upper Point Calibration OK");
                // 80 goes out as a float after the 0x0601 command word, high word first, as Words
                // gives it.
                Assert.Equal(new ushort[] { 0x0601 }.Concat(Words(80f)), ui.Regs(0x0600, 3));

                DataGridView grid = ui.Get<DataGridView>("OriginalDataGrid");
                // The cell shows 0.500 and the register holds 500, and 0.600 becomes 600 at
                // 0x00E8, so the grid scales by 1000; the register is set back to 500 afterwards.
                Assert.Equal("0.500", ui.Do(() => grid.Rows[0].Cells[0].Value));
                ui.Do(() => grid.Rows[0].Cells[0].Value = "0.600");
                ui.Hold("button_Write_Data", 100);
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Write Flow Data OK");
                Assert.Equal(600, ui.Regs(0x00E8, 1)[0]);
                ui.Do(() => Modbus_Poll.modbus.WriteSingleUInt16(1, 0x00E8, 500));

                int rows = ui.Do(() => grid.RowCount);
                ui.Call("OriginalDataGrid_RowHeaderMouseDoubleClick", grid,
                        new DataGridViewCellMouseEventArgs(-1, rows - 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                // A left double-click on the last row header adds one row to the grid.
                Assert.Equal(rows + 1, ui.Do(() => grid.RowCount));
            }
        }

        [Fact]
        public void FactoryProtectionAndCompensation()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                Factory(ui);
                ui.Select("tabPageFactory");
                ui.ClickButton("button_Tcomp_Enable");
                Assert.Equal(new ushort[] { 0x0408, 1 }, ui.Regs(0x0600, 2));
                // A right-button hold must send nothing, so the words stay at 0x0408 and 1 from
                // the Enable click.
                ui.Hold("button_Tcomp_Zero", 100, MouseButtons.Right); // not a click
                Assert.Equal(new ushort[] { 0x0408, 1 }, ui.Regs(0x0600, 2));
                ui.Hold("button_Tcomp_Zero", 100);
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Compensation Zero Reset");
                Assert.Equal(new ushort[] { 0x0408, 0x10 }, ui.Regs(0x0600, 2));
                ui.Hold("button_Tcomp_Zero", 2400); // held: manual zero
                ui.Fill(ui.Dialog(), "textBoxValue1", "25.5");
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus.EndsWith("Reset Compensation ℃ OK"));
                // The manual zero 25.5 goes out as 2550, scaled by 100, after the command word
                // 1033.
                Assert.Equal(new ushort[] { 1033, 2550 }, ui.Regs(0x0600, 2));
                ui.Do(() => ui.Get<TextBox>("textBox_Tcomp_K").Text = "1.25");
                ui.ClickButton("button_Tcomp_K_write");
                Assert.Equal(1.25f, Float(ui.Regs(0x01D2, 2)));
                ui.Do(() => Modbus_Poll.modbus.WriteSingleFloat(1, 0x01D2, 1.0f));

                ui.ClickButton("button_P_Parameters_Enable");
                ui.Select("tabPageSetting");
                Assert.True(ui.Get<ComboBox>("comboBoxProcessPipeShape").Visible);

                ui.Do(() => Modbus_Poll.modbus.WriteSingleUInt16(1, 158, 0x0070)); // a type 7 sensor: second page
                ui.Select("tabPageFactory");
                ui.Do(() => ui.Get<ComboBox>("comboBox_Tcomp2_Page").SelectedIndex = 0);
                ui.ClickButton("button_Tcomp2_R");
                // Reading page 0 shows the temperature 20, which is stored as 2000 at 0xA0DA, and
                // the word next to it receives the written 0.550 as 550.
                Assert.Equal("20", ui.Get<TextBox>("textBox_Tcomp2_Temp").Text);
                DataGridView grid = ui.Get<DataGridView>("OriginalDataGrid");
                ui.Do(() => grid.Rows[0].Cells[0].Value = "0.550");
                ui.Hold("button_Tcomp2_W", 100);
                ui.Until(() => Ctrl_Profile.ctrl.ctrlStatus == "Write Calib Page Done");
                Assert.Equal(new ushort[] { 2000, 550 }, ui.Regs(0xA0DA, 2));
                ui.Do(() => { Modbus_Poll.modbus.WriteSingleUInt16(1, 0xA0DB, 500); Modbus_Poll.modbus.WriteSingleUInt16(1, 158, 0x0010); });

                ui.ClickButton("button_Flash_Write_Protection");
                // Each press sends 0x0302 followed by a key word, 0x8485 the first time and 0xDBCA
                // the second, and the tabs stay disabled until the restart countdown ends, for
                // which up to 8 s is allowed.
                Assert.Equal(new ushort[] { 0x0302, 0x8485 }, ui.Regs(0x0600, 2));
                TabControl tabs = ui.Get<TabControl>("tabControlMain");
                Assert.False(ui.Do(() => tabs.Enabled));
                ui.Until(() => tabs.Enabled, 8000); // after the restart countdown
                Assert.True(ui.Get<Label>("label_Flash_Write_Protection").Visible);
                ui.ClickButton("button_Flash_Write_Protection");
                Assert.Equal(new ushort[] { 0x0302, 0xDBCA }, ui.Regs(0x0600, 2));
                ui.Until(() => tabs.Enabled, 8000);
            }
        }

        [Fact]
        public void Exit_ClosesLogAndPort()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Click("ToolStripMenuItem_1_second");
                string log = Ui.TempFile("exit.csv");
                Button logButton = ui.Get<Button>("buttonLog");
                ui.Post(() => logButton.PerformClick());
                ui.ChooseFile(log);
                ui.Until(() => logButton.Text == "Log (ON)");
                // The 1.5 s wait gives one-second polling time to log at least one row before
                // Exit.
                Thread.Sleep(1500);
                ui.Click("ExitToolStripMenuItem");
                Assert.True(ui.Do(() => ui.Form.IsDisposed));
                Assert.False(ui.Do(() => Modbus_Poll.modbus.IsOpen()));
                // Opening the log with FileShare.None fails if the form still holds the file, so
                // getting a stream shows that Exit closed the log, and the length shows the file
                // holds more than the four characters of Time.
                using (FileStream f = new FileStream(log, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    Assert.True(f.Length > "Time".Length);
            }
        }
    }
}
