/*
 * Holds the main window's shared state and its setup. This covers the field tables the form
 * indexes, the constructor that removes the optional pages, hides controls and fills list boxes,
 * and handlers for tab changes, closing, the protocol settings write and the OUT2 volume-pulse
 * controls. Meter values reach the controls through Ctrl_Profile.ctrl and Modbus_Poll.modbus, and
 * OutputCfg[1] must hold the OUT2 block before output2_ui_enable runs. Many tables are parallel
 * arrays, so an index chosen in one list selects the entry at the same position in its companion
 * array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace UI01
{
    public partial class FormMain : Form
    {
        #region Fields
        /// <summary>
        /// Shown as the window title by the constructor.
        /// </summary>
        private const string VersionCode = "renleTo-FTM94/95-UI-20211203-1.0.3";

        // Meter state read by the tabs
        private OutputConfig[] OutputCfg = new OutputConfig[2];
        /// <summary>
        /// A single element is enough, since one DisplayUnit already carries the unit codes of both
        /// outputs.
        /// </summary>
        private DisplayUnit[] QuantityUnit = new DisplayUnit[1];
        private short[] legacy_comboBoxQuantity = new short[2];
        private int[] output_groups_index = new int[2];
        private bool[] output_units_index_bypass = new bool[2];
        private bool QuantityChange = false;
        /// <summary>
        /// Packs one signed byte for each OUT2 span. output2_ui_enable takes the high byte for the
        /// upper analog value and the low byte for the lower one, so 0x02FE gives 2 and -2.
        /// </summary>
        private ushort output2_range_ex;
        private ushort device_control_word;
        private float device_pipe_diameter;
        private ushort device_pipe_width;
        private ushort device_pipe_height;
        private float factory_flow_offset;
        private float FLstd;
        private int InterpolationIndex;
        private int OriginalDataIndex;

        // Tabs: the Totalizer (5) and Factory (6) pages are added at run time; 100 marks a page
        // that is absent.
        private int mainTabControl_index_Totalizer = 5;
        private int mainTabControl_index_Factory = 6;
        private bool mainTabControl_busy_flag = false;
        private bool mainTabControl_unit1_flag = false;
        private bool mainTabControl_unit2_flag = false;
        private bool _delay_init = false;
        private bool bFactoryMode = false;
        private int _restart_timer;

        // Quantities and units: the group index selects the entry of output_groups.
        private string[] output_groups = { "Velocity", "Volume Flow", "Temperature", "OFF", "Board Temperature", "CTA Voltage" };
        private string[] output_velocity_units = { "m/s", "fts", "Nm/s" };
        private string[] output_volume_units = { "Nm³/h", "L/min" };
        private string[] output_temperature_units = { "°C", "°F" };
        private string[] OutputUnitFlow;
        private string[] OutputUnitDisp;
        private string[] OutputUnitDisp2;
        private string[] OutputUnitTemp = { "°C", "°F" };
        // Display-line unit indices: the first and last flow unit, the temperature units and OFF.
        private const ushort setting_lcm_unit_Flow_ms = 0;
        private ushort setting_lcm_unit_Flow_Last = 4;
        private ushort setting_lcm_unit_Temp_DegCelsius = 5;
        private ushort setting_lcm_unit_Temp_DegFahrenheit = 6;
        private ushort setting_lcm_unit_Unit_MAXIMUM = 7;

        // Analog output ranges (V or mA); the tables line up with the range strings.
        private string[] voltage_ranges = { "0 - 5 V", "0 - 10 V", "1 - 5 V", "2 - 10 V" };
        /// <summary>
        /// Row 2, "1 - 5 V", has min 1 and max 5; the three voltage arrays must keep the same
        /// length and order.
        /// </summary>
        private short[] voltage_ranges_min = { 0, 0, 1, 2 };
        private short[] voltage_ranges_max = { 5, 10, 5, 10 };
        private string[] current_ranges = { "4 - 20 mA", "0 - 20 mA" };
        /// <summary>
        /// The current ranges pair the same way: index 0 is 4 to 20 mA, and index 1 is 0 to 20 mA.
        /// </summary>
        private short[] current_ranges_min = { 4, 0 };
        private short[] current_ranges_max = { 20, 20 };

        // OUT2 volume pulse: the value of one pulse in thousandths of the volume unit.
        private string[] OutputUnitVol_xScale = { "0.001", "0.01", "0.1", "1", "10", "100", "1000" };
        /// <summary>
        /// Each entry is its scale string times 1000, so one integer table serves both the register
        /// value and the label; index 2 is 100, shown as 0.1.
        /// </summary>
        private uint[] OutputUnitVol_xScale_Int32 = { 1, 10, 100, 1000, 10000, 100000, 1000000 };
        private string[] OutputUnitVol = { "Nm³", "NL", "m³", "L" };

        // Monitor
        private float[] OutputValueNow = new float[4];
        private string[] OutputDisplayFormat = { "F2", "F2" };
        private string[] DisplayQuantityFormat2 = { "F0", "F1", "F2", "F3" };
        private bool FirstEntry = true;
        private DateTime dt;
        private string now;
        private const int PLOT_DATA_POINTS_MAXIMUM = 3600;
        private int plot_data_counter = 0;
        private List<DateTime> plot_date_time = new List<DateTime>();
        private int ViewPositionNow = 0;
        private int ViewPositionStart = 1;
        /// <summary>
        /// Each zoom width in seconds pairs with the label at the same index, so 300 goes with "5
        /// min"; XZoomValueNow starts at 60, the "1 min" entry.
        /// </summary>
        private int[] XZoomValue = { 10, 20, 30, 60, 120, 300, 600, 900, 1200, 1800, 3600 };
        private string[] XZoomLabel = { "10 s", "20 s", "30 s", "1 min", "2 min", "5 min", "10 min", "15 min", "20 min", "30 min", "1 h" };
        private int XZoomValueNow = 60;
        private string[] YZoomLabel = { "Const", "Auto", "Manual" };
        private const double Zoom_Max_Value_default = 100;
        private const double Zoom_Min_Value_default = 0;
        /// <summary>
        /// The working Y limits start from the 0 to 100 defaults.
        /// </summary>
        private double Zoom_Max_Value_Temp = Zoom_Max_Value_default;
        private double Zoom_Min_Value_Temp = Zoom_Min_Value_default;
        private double data_max, data_min, data_max_2, data_min_2;
        private double AxisY_max_initial = 100, AxisY_min_initial = 0;
        private double AxisY2_max_initial = 100, AxisY2_min_initial = 0;

        // Log and export
        private bool LogEnable = false;
        private StreamWriter plot_logger_sw;
        private StreamWriter plot_export_sw;
        private int plot_logger_interval = 10;
        private double[] plot_logger_buffer = new double[2];
        private double[] plot_logger_last_data = new double[2];
        private int plot_logger_data_counter_index = 0;
        private int plot_logger_data_counter = 0;
        private int plot_logger_file_counter = 0;
        private string plot_logger_file_name = "";
        private string plot_logger_file_extname = "";

        // Information workbook: the column definitions follow the order of the values written.
        private string ExcelFilePath = "";
        private const string ExcelName = "Information.xls";
        private const string SheetName = "Information";
        /// <summary>
        /// Fifteen column definitions, all of type TEXT.
        /// </summary>
        private string[] DataType = { "[Model] TEXT", "[Firmware] TEXT", "[Serial] TEXT", "[Checksum] TEXT",
                                      "[Flow Offset] TEXT", "[Temp Offset] TEXT", "[Lower Flow] TEXT", "[Upper Flow] TEXT",
                                      "[Lower Temp] TEXT", "[Upper Temp] TEXT", "[OUT1 Volt] TEXT", "[OUT1 Curr] TEXT",
                                      "[OUT2 Volt] TEXT", "[OUT2 Curr] TEXT", "[Date] TEXT" };

        // Totalizer: index 8 of the unit factors is the user unit.
        private string[] TotalizerUnitLabel = { "Nm³", "NL", "m³", "L", "kNm³", "MNm³", "SCF", "kSCF", "User" };
        private string[] TotalizerUnitUser = { "", "" };
        private string[] totalizer_instant_unit_labels = { "Nm³/h", "Nm³/min", "NL/min", "NL/s" };
        private string[] totalizer_instant_unit_items = { "Volume Rate", "Volume Rate", "Volume Rate", "Volume Rate" };
        /// <summary>
        /// Each factor turns a rate in Nm³/h into the label at the same index. For 120 Nm³/h, times
        /// 1/60 gives 2 Nm³/min, times 1000/60 gives 2000 NL/min, and times 1000/3600 gives about
        /// 33.3 NL/s.
        /// </summary>
        private float[] totalizer_instant_unit_factors = { 1.0f, 1.0f / 60, 1000.0f / 60, 1000.0f / 3600 };
        private float totalizer_instant_unit_factor = 1.0f;
        private float totalizer_instant_volume_rate;

        // Factory calibration: rows of the flow table (base block and extended block), and the
        // DAC channels 0-3: CH1 voltage, CH1 current, CH2 voltage, CH2 current.
        private const int OriginalDataGroup = 11;
        private const int OriginalDataGroup2 = 21;
        private const short Calib_Pages_Invalid_Temperature = short.MinValue;
        private const int ChOutputChannelMax = 4;
        /// <summary>
        /// Together these split a DAC channel index into the output and type that
        /// ths_dac_calib_set_dac takes. Index 3 gives channel 1 and type 1, which that method sends
        /// as (1 &lt;&lt; 8) | 1 = 0x0101.
        /// </summary>
        private int[] CalibIdx2Channel = { 0, 0, 1, 1 };
        private int[] CalibIdx2Type = { 0, 1, 0, 1 };
        private int[] ChOutputPointIdx = new int[ChOutputChannelMax];
        private int ChOutputChannelIdx;
        private ushort ChOutputChannelDAC;
        #endregion

        public FormMain()
        {
            InitializeComponent();
            this.Text = VersionCode;

            // The Totalizer and Factory pages appear when the meter and factory mode allow.
            tabControlMain.Controls.Remove(tabPageTotalizer);
            // Removed pages stay alive as objects and can be added back; each page after a removed
            // one moves down one index.
            tabControlMain.Controls.Remove(tabPageFactory);
            foreach (Control c in new Control[] { buttonInfo_Write, buttonInfo_Open, labelInfo_DAC_Title,
                labelInfo_Volt_Title, labelInfo_Curr_Title, labelInfo_OUT1_Title, labelInfo_OUT2_Title,
                labelInfo_OUT1_Voltage, labelInfo_OUT1_Current, labelInfo_OUT2_Voltage, labelFunit, textBox_Funit,
                label_SlopK, textBox_SlopeK, labelCompIDLabel, labelCompIDValue, labelHwAsmVersion, labelVersionHwAsm,
                label_Flash_Write_Protection, label_Restart_Counter, label_FlowOffset_Notice })
            {
                c.Visible = false;
            }

            // The item order is the baud index that buttonSettingApply_Click writes: 9600 is 0 and
            // 38400 is 2. The frame list works the same way for the frame type, with 8N1 as 0.
            comboBoxDeviceBaudRate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            comboBoxDeviceFrameType.Items.AddRange(new object[] { "8N1", "8E1", "8O1", "8N2" });
            // The pulse scale box shares its order with OutputUnitVol_xScale_Int32, so its
            // SelectedIndex looks up the integer scale.
            comboBoxCh2Value_Vol_Table.Items.AddRange(OutputUnitVol_xScale);
            comboBoxCh2Unit_Vol.Items.AddRange(OutputUnitVol);
            comboBox_totalizer_factor1.Items.AddRange(TotalizerUnitLabel);
            comboBox_totalizer_factor2.Items.AddRange(TotalizerUnitLabel);

            dataGridViewInterpolation.Columns.Add("Meter", "Meter");
            dataGridViewInterpolation.Columns.Add("Standard", "Standard");
            // Ten rows, each pairing a meter reading with its standard value.
            dataGridViewInterpolation.RowCount = 10;
            InitInformationTable(OriginalDataGroup);

            // Each SetStates call gives a button a state count and that many captions, in order.
            buttonParameterAdj_Apply.SetStates(2, new string[] { "Apply", "Reset Flow Offset" });
            button_total1_reset.SetStates(2, new string[] { "Set Counter", "Reset Counter" });
            button_total2_reset.SetStates(2, new string[] { "Set Counter", "Reset Counter" });
            button_Tcomp2_W.SetStates(2, new string[] { "Write Page", "Clear Table" });
            button_Tcomp_Zero.SetStates(2, new string[] { "Zero Reset", "Manual Zero" });
            button_Re_Operation.SetStates(4, new string[] { "Re Calibration", "Reset Max Flow", "Set Max Flow", "Reset Comp. Zero" });
            button_Write_Data.SetStates(2, new string[] { "Write Data", "Clear Data" });
            button_Offset_Point.SetStates(2, new string[] { "Offset Point", "Reset Zero" });
            button_Upper_Point.SetStates(2, new string[] { "Upper Point", "Reset EQU" });
            button_Lower_Point.SetStates(2, new string[] { "Lower Point", "Reset EQU" });

            // totalizerCurrentRateIndex has no initializer, so this starts from index 0 unless the
            // index was set before the form is built.
            textBox_total1_volume_unit_init(Ctrl_Profile.ctrl.totalizerCurrentRateIndex);
            // Runs the zoom handlers once with null sender and arguments, so their settings take
            // effect without waiting for a change event.
            trackBar_XZoom_ValueChanged(null, null);
            trackBar_YZoom_ValueChanged(null, null);
            // With the profile's defaults, this shows "Ready" and an empty port label.
            updateStatusLabel();
        }

        private void updateStatusLabel()
        {
            toolStripStatusLabelCtrl.Text = Ctrl_Profile.ctrl.ctrlStatus;
            // Blank while the port is closed; when open it reads, for example, "COM1  ID 1", with
            // two spaces before ID.
            toolStripStatusLabelUnit.Text = Ctrl_Profile.ctrl.portOpen
                ? Ctrl_Profile.ctrl.portName + "  ID " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() : "";
            toolStripStatusLabelMb.Text = Modbus_Poll.modbus.modbusStatus;
        }

        /// <summary>
        /// Sets the flow table grid to rows rows; the rows already there keep their values.
        /// </summary>
        private void InitInformationTable(int rows)
        {
            // Columns are added only on the first call, so later resizes keep a single pair.
            if (OriginalDataGrid.ColumnCount == 0)
            {
                OriginalDataGrid.Columns.Add("Flow", "Flow");
                OriginalDataGrid.Columns.Add("Value", "Value");
            }
            // Lowering RowCount drops the last rows, and raising it adds empty ones. Headers are
            // then renumbered from 1, so 21 rows are labelled 1 to 21.
            OriginalDataGrid.RowCount = rows;
            for (int i = 0; i < rows; i++)
                OriginalDataGrid.Rows[i].HeaderCell.Value = (i + 1).ToString();
        }

        /// <summary>
        /// CRC-16 of the registers as they go over the line, high byte first.
        /// </summary>
        private ushort calc_crc16(ushort[] regs)
        {
            // For example, registers 0x1234 and 0x00FF become the bytes 12 34 00 FF before the CRC
            // is taken over all four.
            byte[] bytes = new byte[regs.Length * 2];
            for (int i = 0; i < regs.Length; i++)
            {
                bytes[2 * i] = (byte)(regs[i] >> 8);
                bytes[2 * i + 1] = (byte)regs[i];
            }
            return Modbus_Poll.CRC16(bytes, bytes.Length);
        }

        private void output1_ui_enable(bool enable)
        {
            groupBoxOut1.Visible = enable;
        }

        /// <summary>
        /// Shows the OUT2 controls of the meter's OUT2 mode (0 pulse span with alarm, 1 volume
        /// pulse, else relay) and fills them from OutputCfg[1], the inverse of Apply.
        /// </summary>
        private void output2_ui_enable(int mode, bool enable)
        {
            // Any mode other than 0 or 1, such as 2 or 3, selects the relay layout.
            bool span = mode == 0, vol = mode == 1, rel = !span && !vol;
            groupBoxOut2.Visible = enable;
            foreach (Control c in new Control[] { checkBoxAlarmEnable2, numericUpDownAnalogUpper2, numericUpDownAnalogLower2,
                numericUpDownLevelUpper2, numericUpDownLevelLower2, label11, label12, label19 })
                c.Visible = span;
            // Pulse limits show for span and volume modes, and switch limits for span and relay
            // modes; the analog range controls are hidden in every mode.
            foreach (Control c in new Control[] { numericUpDownPulseUpper2, numericUpDownPulseLower2, label54 })
                c.Visible = !rel;
            foreach (Control c in new Control[] { comboBoxCh2Value_Vol_Table, comboBoxCh2Value_Vol, comboBoxCh2Unit_Vol,
                labelPulseValue, labelPulseUnit, labelOut2_MaxFlowRate, label15 })
                c.Visible = vol;
            foreach (Control c in new Control[] { comboBoxCh2AlarmPolarity, labelAlarmLevel, numericUpDownDelayOn2,
                numericUpDownDelayOff2, labelDelayOn, labelDelayOff })
                c.Visible = rel;
            foreach (Control c in new Control[] { numericUpDownSwitchUpper2, numericUpDownSwitchLower2, labelAlarmUpper, labelAlarmLower })
                c.Visible = !vol;
            foreach (Control c in new Control[] { radioButtonVolt2, radioButtonCurr2, comboBoxAnalogRange2, label18 })
                c.Visible = false;
            // Apply casts the pulse values to Int16.
            output_span_limits(numericUpDownAnalogUpper2, numericUpDownAnalogLower2, numericUpDownSwitchUpper2, numericUpDownSwitchLower2);
            numericUpDownPulseUpper2.Maximum = numericUpDownPulseLower2.Maximum = 32767;

            // A stored value outside a box's Minimum or Maximum makes the Value setter throw. The
            // catch then reports the block as invalid, and controls set before the failure keep
            // their new values.
            try
            {
                // The meaning of the OUT2 block's fields depends on the mode. In volume mode,
                // voltageOrCurrent is the unit index, the points are the pulse limits and the
                // levels form the scale. In relay mode, voltageOrCurrent is the polarity and the
                // levels are the on and off delays.
                OutputConfig cfg = OutputCfg[1];
                numericUpDownResponseRate2.Value = cfg.responseRate;
                if (vol)
                {
                    numericUpDownPulseUpper2.Value = cfg.upperPoint;
                    numericUpDownPulseLower2.Value = cfg.lowerPoint;
                    // upperLevel is the low word and lowerLevel the high word; the ushort casts
                    // stop sign extension. For example, 100000 is 0x000186A0, stored as upperLevel
                    // 0x86A0 (negative as a short) and lowerLevel 1, which joins back to 100000
                    // and index 5.
                    uint scale = (ushort)cfg.upperLevel | ((uint)(ushort)cfg.lowerLevel << 16);
                    // A scale that is not in the table selects index 0, 0.001.
                    comboBoxCh2Value_Vol_Table.SelectedIndex = Math.Max(0, Array.IndexOf(OutputUnitVol_xScale_Int32, scale));
                    // Clamped to the four unit entries: 7 selects L, and -1 selects Nm³.
                    comboBoxCh2Unit_Vol.SelectedIndex = Math.Min(Math.Max(0, (int)cfg.voltageOrCurrent), comboBoxCh2Unit_Vol.Items.Count - 1);
                    return;
                }
                // Four extra registers at 1192 for expansion spans: hi[0] and hi[1] go with the
                // analog upper and lower values, and hi[2] and hi[3] with the switch upper and
                // lower values.
                ushort[] hi = { 0, 0, 0, 0 };
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                    Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1192, 4, ref hi);
                // Switch points are stored in tenths, so 255 becomes 25.5. Span mode later reuses
                // upper and lower for the analog values.
                double upper = cfg.upperPoint / 10.0, lower = cfg.lowerPoint / 10.0;
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                {
                    decimal_int_to_span_ex(ref upper, hi[2], cfg.upperPoint);
                    decimal_int_to_span_ex(ref lower, hi[3], cfg.lowerPoint);
                }
                numericUpDownSwitchUpper2.Value = Convert.ToDecimal(upper);
                numericUpDownSwitchLower2.Value = Convert.ToDecimal(lower);
                if (rel)
                {
                    // Any nonzero polarity maps to the second entry.
                    comboBoxCh2AlarmPolarity.SelectedIndex = cfg.voltageOrCurrent == 0 ? 0 : 1;
                    numericUpDownDelayOn2.Value = cfg.upperLevel;
                    numericUpDownDelayOff2.Value = cfg.lowerLevel;
                    return;
                }
                // In span mode the pulse limits come from the output range fields, not from the
                // points used in volume mode.
                numericUpDownPulseUpper2.Value = cfg.upperOutRange;
                numericUpDownPulseLower2.Value = cfg.lowerOutRange;
                if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                {
                    decimal_int_to_span_ex(ref upper, hi[0], cfg.upperMeasureRange, (sbyte)(output2_range_ex >> 8));
                    decimal_int_to_span_ex(ref lower, hi[1], cfg.lowerMeasureRange, (sbyte)output2_range_ex);
                }
                else
                {
                    // Without decimal spans, the measure range registers are used as whole
                    // numbers.
                    upper = cfg.upperMeasureRange;
                    lower = cfg.lowerMeasureRange;
                }
                numericUpDownAnalogUpper2.Value = Convert.ToDecimal(upper);
                numericUpDownAnalogLower2.Value = Convert.ToDecimal(lower);
                // Level values are stored in tenths, so 125 shows as 12.5.
                numericUpDownLevelUpper2.Value = cfg.upperLevel / 10m;
                numericUpDownLevelLower2.Value = cfg.lowerLevel / 10m;
                checkBoxAlarmEnable2.Checked = cfg.alarmMode != 0;
                // Called directly because CheckedChanged fires only when the value changes, so the
                // dependent controls follow the loaded state even when it matches the old one.
                checkBoxAlarmEnable2_CheckedChanged(null, null);
            }
            catch (Exception)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "OUT2 Config Invalid";
                updateStatusLabel();
            }
        }

        #region Designer-wired handlers
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timers stop first, then the log file closes, then the port; portOpen is then
            // read back from IsOpen rather than set to false.
            timerDisplay.Stop();
            timerReboot.Stop();
            if (LogEnable)
            {
                LogEnable = false;
                plot_logger_close_file();
            }
            Modbus_Poll.modbus.Close();
            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
        }

        private void tabControlMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // No page change while a Modbus transaction is under way.
            e.Cancel = Modbus_Poll.modbus.busy;
        }

        private void tabControlMain_Deselected(object sender, TabControlEventArgs e)
        {
            // Polling stops with the page it served; the next page restarts it.
            timerDisplay.Stop();
        }

        private void tabControlMain_Selected(object sender, TabControlEventArgs e)
        {
            // The page is passed by its current position, which shifts while the Totalizer and
            // Factory pages are absent.
            InitSelectedTab(tabControlMain.SelectedIndex);
        }

        /// <summary>
        /// Writes the Modbus protocol group; pressure and compensation go back as read.
        /// </summary>
        private void buttonSettingApply_Click(object sender, EventArgs e)
        {
            if (!Ctrl_Profile.ctrl.portOpen)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
                updateStatusLabel();
                return;
            }
            // These starting values only fill the ref arguments. If the read fails, the && skips
            // the write, so they are never sent.
            ushort id = 0, baud = 0, frame = 0;
            float pressure = 1013.25F;
            short compensation = 11440;
            // The result of this call is not checked; only the read and write decide the status
            // text.
            Ctrl_Profile.ctrl.fts_factory_unlock();
            // With no selection, SelectedIndex is -1 and index 0 is sent.
            if (Ctrl_Profile.ctrl.fts_read_setting(ref id, ref baud, ref frame, ref pressure, ref compensation)
                && Ctrl_Profile.ctrl.fts_write_setting(Convert.ToUInt16(numericUpDownDeviceID.Value),
                       (ushort)Math.Max(0, comboBoxDeviceBaudRate.SelectedIndex),
                       (ushort)Math.Max(0, comboBoxDeviceFrameType.SelectedIndex), pressure, compensation))
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting";
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
            }
            updateStatusLabel();
        }

        private void comboBoxCh2Value_Vol_Table_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Otherwise index 4, for example, gives
            // 10000 / 1000 = 10 per pulse.
            if (comboBoxCh2Value_Vol_Table.SelectedIndex >= 0)
                comboBoxCh2Value_Vol.Value = OutputUnitVol_xScale_Int32[comboBoxCh2Value_Vol_Table.SelectedIndex] / 1000m;
            output2_max_flow_rate_update();
        }

        private void comboBoxCh2Unit_Vol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, "L" shows as "L/Pulse".
            labelPulseUnit.Text = comboBoxCh2Unit_Vol.Text + "/Pulse";
            output2_max_flow_rate_update();
        }

        private void numericUpDownPulseLower2_ValueChanged(object sender, EventArgs e)
        {
            output2_max_flow_rate_update();
        }

        private void numericUpDownPulseUpper2_ValueChanged(object sender, EventArgs e)
        {
            output2_max_flow_rate_update();
        }

        /// <summary>
        /// The volume flow at the top pulse rate: upper pulses a second times the volume of one
        /// pulse, an hour long.
        /// </summary>
        private void output2_max_flow_rate_update()
        {
            // For example, an upper limit of 100, 0.1 per pulse and unit L give 100 × 0.1 × 3600 =
            // 36000, shown as "Max 36000 L/h"; G6 keeps six significant digits.
            decimal rate = numericUpDownPulseUpper2.Value * comboBoxCh2Value_Vol.Value * 3600;
            labelOut2_MaxFlowRate.Text = "Max " + rate.ToString("G6") + " " + comboBoxCh2Unit_Vol.Text + "/h";
        }
        #endregion
    }
}
