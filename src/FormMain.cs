/*
 * Fills the tabs of the main window with values read from the device over Modbus, and handles the
 * configuration dialog. InitSelectedTab branches on the index of the selected tab. Each branch
 * starts timerDisplay, reads registers through Modbus_Poll.modbus or Ctrl_Profile.ctrl, and copies
 * the decoded values into controls; most branches do nothing while the port is closed. State is
 * shared with the rest of the form through fields such as OutputCfg, QuantityUnit,
 * output_units_index_bypass, the device_pipe_* values and the flash-protection button states.
 * configToolStripMenuItem_Click shows the interface dialog modally, then rebuilds the lists,
 * station ID, output configuration and write-protection state if a port is open afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;

using System.Collections.Concurrent;

namespace UI01
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Refreshes the tab at SelectedIndex. Indices 0 to 4 are fixed, the totalizer and factory
        /// tabs come from fields, and any other index changes nothing. Each matched branch except
        /// the process tab returns or skips its body while Ctrl_Profile.ctrl.portOpen is false.
        /// </summary>
        private void InitSelectedTab(int SelectedIndex)
        {
            // While _delay_init is set, nothing is refreshed and the timer is not started.
            if (_delay_init) return;

            // Monitor
            if (SelectedIndex == 0)
            {
                // With the port closed the monitor tab keeps its old chart and labels, and
                // timerDisplay is not started.
                if (!Ctrl_Profile.ctrl.portOpen) return;
                timerDisplay.Start();

                // QuantityChange is consumed here: it is cleared and FirstEntry is set, so the
                // redraw notice appears once for each change.
                if (QuantityChange)
                {
                    FirstEntry = true;
                    QuantityChange = false;
                    MessageBox.Show("Chart will be redraw.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Runs before QuantityUnit[0].Ch1_unit and Ch2_unit are read below.
                display_quantity_unit();


                // OUT1's label, series and axis below all depend on OutputCfg[0].phyQuantity,
                // which is tested right after this call.
                output1_read_config();
                // A phyQuantity of 2 hides OUT1: the label reads " N/A", chart series 0 is
                // disabled and the decimal selector is hidden.
                if (OutputCfg[0].phyQuantity == 2)
                {
                    labelQuantity1.Text = " N/A";
                    chart1.Series[0].Enabled = false;
                    comboBoxOutDecp1.Visible = false;
                }
                else
                {
                    // Quantity 0 takes its name from the unit: a Ch1_unit below 2 gives
                    // "Velocity", and any other unit gives physical_quantities[0]. Other
                    // quantities are mapped to a list index through quantity_mb_idx_to_sel.
                    if (OutputCfg[0].phyQuantity == 0)
                    {
                        if (QuantityUnit[0].Ch1_unit < 2)
                            labelQuantity1.Text = "Velocity";
                        else
                            labelQuantity1.Text = Ctrl_Profile.ctrl.physical_quantities[0];
                    }
                    else
                        labelQuantity1.Text = Ctrl_Profile.ctrl.physical_quantities[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[0].phyQuantity)];
                    chart1.Series[0].Enabled = true;
                    // The series name and the primary Y-axis title both follow the label, so a
                    // label of "Velocity" gives the series "OUT1 Velocity".
                    chart1.Series[0].Name = "OUT1 " + labelQuantity1.Text;
                    chart1.ChartAreas[0].AxisY.Title = labelQuantity1.Text;
                    comboBoxOutDecp1.Visible = true;
                }
                int new_quant, new_unit;
                // Only new_unit is used here; new_quant is discarded.
                output_quantity_fw_to_ui(OutputCfg[0].phyQuantity, QuantityUnit[0].Ch1_unit, out new_quant, out new_unit);
                // The background thread clears output_units_index_bypass[0] about 500 ms after it
                // starts. The flag is raised on the UI thread before SelectedIndex is set, so it
                // stays raised while that assignment runs.
                System.Threading.ThreadStart comboBoxOutUnit_Switch_Done = () =>
                {
                    System.Threading.Thread.Sleep(500);
                    output_units_index_bypass[0] = false;
                };
                // IsBackground lets the process exit without waiting for this thread.
                System.Threading.Thread Switch_Done = new System.Threading.Thread(comboBoxOutUnit_Switch_Done) { IsBackground = true };
                Switch_Done.Start();
                output_units_index_bypass[0] = true;
                comboBoxOutUnit1.SelectedIndex = new_unit;



                // OUT2 mirrors OUT1 with these differences: the hidden label is empty rather than
                // " N/A", the unit comes from Ch2_unit, and the title goes on the secondary Y
                // axis.
                output2_read_config();
                if (OutputCfg[1].phyQuantity == 2)
                {
                    labelQuantity2.Text = "";
                    chart1.Series[1].Enabled = false;
                    comboBoxOutDecp2.Visible = false;
                }
                else
                {
                    if (OutputCfg[1].phyQuantity == 0)
                    {
                        if (QuantityUnit[0].Ch2_unit < 2)
                            labelQuantity2.Text = "Velocity";
                        else
                            labelQuantity2.Text = Ctrl_Profile.ctrl.physical_quantities[0];
                    }
                    else
                        labelQuantity2.Text = Ctrl_Profile.ctrl.physical_quantities[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[1].phyQuantity)];
                    chart1.Series[1].Enabled = true;
                    chart1.Series[1].Name = "OUT2 " + labelQuantity2.Text;
                    chart1.ChartAreas[0].AxisY2.Title = labelQuantity2.Text;
                    comboBoxOutDecp2.Visible = true;
                }
                output_quantity_fw_to_ui(OutputCfg[1].phyQuantity, QuantityUnit[0].Ch2_unit, out new_quant, out new_unit);
                System.Threading.ThreadStart comboBoxOutUnit_Switch_Done2 = () =>
                {
                    System.Threading.Thread.Sleep(500);
                    output_units_index_bypass[1] = false;
                };
                System.Threading.Thread Switch_Done2 = new System.Threading.Thread(comboBoxOutUnit_Switch_Done2) { IsBackground = true };
                Switch_Done2.Start();
                output_units_index_bypass[1] = true;
                comboBoxOutUnit2.SelectedIndex = new_unit;

                // Reads two floats from register 0 to test the link. On success the display tick
                // runs at once, so values appear without waiting for the timer.
                try
                {
                    float[] target = new float[2];
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0, 2, ref target))
                    {
                        timerDisplay_Tick(null, null);
                    }
                    else
                    {
                        // A failed read closes the port, clears the busy flag, takes portOpen from
                        // the port's real state and resets the title and menu text. Exceptions
                        // from this block are ignored.
                        if (Ctrl_Profile.ctrl.portOpen)
                        {
                            Modbus_Poll.modbus.Close();
                            Modbus_Poll.modbus.busy = false;
                            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                            this.Text = VersionCode;
                            openToolStripMenuItem.Text = "&Open";
                        }
                    }
                }
                catch (Exception) { }
            }
            else if (SelectedIndex == 1)
            {
                // Output tab: both outputs are reloaded, and each unit selector is set under the
                // same bypass flag pattern used on the monitor tab.
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    output1_read_config();
                    // The UI for OUT1 is enabled according to the unit's unitEnableOutput1 flag.
                    output1_ui_enable(Ctrl_Profile.ctrl.unitEnableOutput1);
                    int new_quant, new_unit;
                    output_quantity_fw_to_ui(OutputCfg[0].phyQuantity, QuantityUnit[0].Ch1_unit, out new_quant, out new_unit);
                    System.Threading.ThreadStart comboBoxOutUnit_Switch_Done = () =>
                    {
                        System.Threading.Thread.Sleep(500);
                        output_units_index_bypass[0] = false;
                    };
                    System.Threading.Thread Switch_Done = new System.Threading.Thread(comboBoxOutUnit_Switch_Done) { IsBackground = true };
                    Switch_Done.Start();
                    output_units_index_bypass[0] = true;
                    comboBoxOutUnit1.SelectedIndex = new_unit;

                    output2_read_config();
                    // The device's OUT2 quantity is kept in legacy_comboBoxQuantity before the UI
                    // is enabled, so later handlers can compare against it.
                    legacy_comboBoxQuantity[1] = OutputCfg[1].phyQuantity;
                    // OUT2's UI takes both the output mode and the enable flag.
                    output2_ui_enable(Ctrl_Profile.ctrl.unitOutput2Mode, Ctrl_Profile.ctrl.unitEnableOutput2);
                    output_quantity_fw_to_ui(OutputCfg[1].phyQuantity, QuantityUnit[0].Ch2_unit, out new_quant, out new_unit);
                    System.Threading.ThreadStart comboBoxOutUnit_Switch_Done2 = () =>
                    {
                        System.Threading.Thread.Sleep(500);
                        output_units_index_bypass[1] = false;
                    };
                    System.Threading.Thread Switch_Done2 = new System.Threading.Thread(comboBoxOutUnit_Switch_Done2) { IsBackground = true };
                    Switch_Done2.Start();
                    output_units_index_bypass[1] = true;
                    comboBoxOutUnit2.SelectedIndex = new_unit;

                    // A DIP-switch value of zero re-enables only comboBoxAnalogRange1. Any other
                    // value disables all range, limit and volt or current controls of both
                    // outputs. The other controls are not re-enabled on zero.
                    uint DipVal = Ctrl_Profile.ctrl.fts_read_dipswitch_status();

                    if (DipVal == 0)
                    {
                        comboBoxAnalogRange1.Enabled = true;
                    }
                    else
                    {
                        comboBoxAnalogRange1.Enabled = false;
                        numericUpDownAnalogUpper1.Enabled = false;
                        numericUpDownAnalogLower1.Enabled = false;
                        radioButtonVolt2.Enabled = false;
                        radioButtonCurr2.Enabled = false;
                        comboBoxAnalogRange2.Enabled = false;
                        numericUpDownAnalogUpper2.Enabled = false;
                        numericUpDownAnalogLower2.Enabled = false;
                    }
                }
            }
            // Process condition
            else if (SelectedIndex == 2)
            {
                // Pipe parameter controls follow button_P_Parameters_Enable even while the port is
                // closed, because these lines run before the port check.
                labelPP_Diameter_Width.Visible = button_P_Parameters_Enable.ActiveState;
                labelFunit.Visible = button_P_Parameters_Enable.ActiveState;
                labelPP_PipeShape.Visible = button_P_Parameters_Enable.ActiveState;

                textBox_Diameter_Width.Visible = button_P_Parameters_Enable.ActiveState;
                textBox_Funit.Visible = button_P_Parameters_Enable.ActiveState;
                comboBoxProcessPipeShape.Visible = button_P_Parameters_Enable.ActiveState;

                if (!Ctrl_Profile.ctrl.portOpen) return;

                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    // These defaults remain if fts_read_setting fails. A NaN pressure is also
                    // replaced with 1013.25 further down.
                    ushort Data_rate = 1;
                    ushort Serial_mode = 0;
                    ushort Frame_type = 0;
                    ushort View_line1 = 0;
                    float atmospheric_pressure = 1013.25F;
                    short Temperature_Compensation = 11440;

                    ushort[] DRV = new ushort[5];
                    float[] readval = new float[3];

                    float Kparameter = 0;
                    float topdiameter = 0;

                    // The slope K is shown with four decimals. On a failed read the text box keeps
                    // its previous text.
                    if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40996, ref Kparameter))
                    {
                        textBox_SlopeK.Text = Kparameter.ToString("f4");
                    }

                    // The five registers from 41128 hold two floats: words 0 and 1 give the
                    // diameter, words 3 and 4 the width, and word 2 is not used.
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41128, (ushort)(DRV.Length), ref DRV))
                    {
                        uint t1,t2;
                        // reorderFloat picks the high word. With it set, DRV[0]=0x3F80 and
                        // DRV[1]=0x0000 give t1=0x3F800000, which decodes to 1.0f.
                        if (Modbus_Poll.modbus.reorderFloat)
                        {
                            t1 = DRV[0];
                            t1 <<= 16;
                            t1 += DRV[1];

                            t2 = DRV[3];
                            t2 <<= 16;
                            t2 += DRV[4];
                        }
                        else
                        {
                            t1 = DRV[1];
                            t1 <<= 16;
                            t1 += DRV[0];

                            t2 = DRV[4];
                            t2 <<= 16;
                            t2 += DRV[3];
                        }
                        // GetBytes and ToSingle use the same machine byte order, so the 32-bit
                        // pattern passes through unchanged. topdiameter stays 0 if the read
                        // failed.
                        topdiameter = System.BitConverter.ToSingle(System.BitConverter.GetBytes(t1), 0);
                        float width = System.BitConverter.ToSingle(System.BitConverter.GetBytes(t2), 0);
                        textBox_Funit.Text = width.ToString();
                    }

                    // The whole register is kept as device_control_word. Only its low four bits
                    // set the brightness.
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41036, ref View_line1))
                    {
                        device_control_word = View_line1;

                        View_line1 &= 15;

                        // Brightness values 11 to 15 fall back to 0 rather than 10. For example,
                        // 0x802B gives 0xB, which is 11, so 0 is shown.
                        if (View_line1 > 10)
                        {
                            View_line1 = 0;
                        }
                        numericUpDownBrightness.Value = View_line1;

                        // DRV is reused for this read. If it fails, DRV still holds the words from
                        // register 41128, and those are what DRV[3] and DRV[4] give below.
                        if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41118, (ushort)(DRV.Length), ref DRV))
                        {
                            device_pipe_width = DRV[3];
                            device_pipe_height = DRV[4];
                        }
                        // Firmware 10003 and later allow a shape choice, taken from bit 15 of the
                        // control word.
                        if (Ctrl_Profile.ctrl.unitFirmWareVersion >= 10003)
                        {
                            // With bit 15 set, width and height come from DRV[3] and DRV[4], and
                            // the height controls follow the parameter toggle. With it clear, the
                            // inner diameter comes from topdiameter and the height controls are
                            // hidden.
                            if ((device_control_word & 32768) != 0)
                            {
                                labelPP_Diameter_Width.Text = "Width (mm)";
                                textBox_Diameter_Width.Text = DRV[3].ToString();
                                textBox_Height.Text = DRV[4].ToString();
                                labelPP_Height.Visible = button_P_Parameters_Enable.ActiveState;
                                textBox_Height.Visible = button_P_Parameters_Enable.ActiveState;
                                
                            }
                            else
                            {
                                labelPP_Diameter_Width.Text = "Inner Diameter (mm)";
                                textBox_Diameter_Width.Text = topdiameter.ToString();
                                labelPP_Height.Visible = false;
                                textBox_Height.Visible = false;
                            }

                            // The cached pipe values are set here only for newer firmware. On
                            // older firmware only width and height are updated, by the read of
                            // register 41118.
                            device_pipe_diameter = topdiameter;
                            device_pipe_width = DRV[3];
                            device_pipe_height = DRV[4];

                            // Bit 15 clear selects shape 0, and bit 15 set selects shape 1.
                            comboBoxProcessPipeShape.SelectedIndex = (device_control_word & 32768) == 0 ? 0 : 1;
                            comboBoxProcessPipeShape.Enabled = true;

                        }
                        else
                        {
                            // Older firmware is fixed to shape 0 with the selector disabled.
                            textBox_Diameter_Width.Text = topdiameter.ToString();
                            comboBoxProcessPipeShape.SelectedIndex = 0;
                            comboBoxProcessPipeShape.Enabled = false;
                        }
                    }
                    ushort unitOutput1WhichDisplayline1 = 0;
                    ushort unitOutput1WhichDisplayline2 = 0;
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 456, ref View_line1))
                    {
                        unitOutput1WhichDisplayline1 = (ushort)(View_line1 & 0xf);
                        unitOutput1WhichDisplayline2 = (ushort)((View_line1 >> 4) & 0xf);
                    }
                    // An index past the end of the list is clamped to the last item, so a nibble
                    // of 15 with a list of 6 items selects item 5.
                    if(unitOutput1WhichDisplayline1 >= comboBoxDispLine1.Items.Count)
                    {
                        unitOutput1WhichDisplayline1 = (ushort)(comboBoxDispLine1.Items.Count - 1);
                    }
                    if(unitOutput1WhichDisplayline2 >= comboBoxDispLine2.Items.Count)
                    {
                        unitOutput1WhichDisplayline2 = (ushort)(comboBoxDispLine2.Items.Count - 1);
                    }
                    comboBoxDispLine1.SelectedIndex = unitOutput1WhichDisplayline1;
                    comboBoxDispLine2.SelectedIndex = unitOutput1WhichDisplayline2;
                    // Receives the clamped indexes, so it matches what the combo boxes show.
                    setting_update_offset_per_unit(unitOutput1WhichDisplayline1,unitOutput1WhichDisplayline2);

                    display_decimal_init();

                    // Register 482 gives the profile factor, shown with four decimals, and the
                    // temperature. readval has room for three floats, but only two are read.
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 482, 2, ref readval))
                    {
                        textBox_ProfileFactor.Text = readval[0].ToString("f4");
                        textBox_Temper.Text = readval[1].ToString();
                    }

                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40976, 2, ref readval))
                    {
                        textBox_RelativeHumidity.Text = readval[0].ToString();
                        textBox_Pressure.Text = readval[1].ToString();
                    }
                    // The first value read is shown as the device ID, and the other two as
                    // selector indexes.
                    if (Ctrl_Profile.ctrl.fts_read_setting(ref Data_rate, ref Serial_mode, ref Frame_type, ref atmospheric_pressure, ref Temperature_Compensation))
                    {
                        if (float.IsNaN(atmospheric_pressure))
                            atmospheric_pressure = 1013.25F;
                        numericUpDownDeviceID.Value = Data_rate;
                        comboBoxDeviceBaudRate.SelectedIndex = Serial_mode;
                        comboBoxDeviceFrameType.SelectedIndex = Frame_type;
                    }
                    else
                    {
                        // A failed settings read is treated as a lost link. The protection label
                        // is hidden and the write buttons are updated to match, then the timer
                        // started above is stopped and the port is closed with the same resets as
                        // on the monitor tab, before the error message appears.
                        label_Flash_Write_Protection.Visible = false;
                        factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                        timerDisplay.Stop();
                        Modbus_Poll.modbus.Close();
                        Modbus_Poll.modbus.busy = false;
                        FirstEntry = true;
                        Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                        this.Text = VersionCode;
                        openToolStripMenuItem.Text = "&Open";
                        MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                   
                    // Only a DIP-switch value of zero lets the device ID be edited.
                    uint DipVal = Ctrl_Profile.ctrl.fts_read_dipswitch_status();

                    if (DipVal == 0)
                    {
                        numericUpDownDeviceID.Enabled = true;
                    }
                    else
                    {
                        numericUpDownDeviceID.Enabled = false;
                    }
                }
            }
            // Interpolation
            else if (SelectedIndex == 3)
            {
                if (!Ctrl_Profile.ctrl.portOpen) return;
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    // The interpolation table is read before the output configuration that decides
                    // whether it can be edited.
                    ReadInterpolationTable();

                    // Reads straight into OutputCfg[0] through ref. If the call fails, the enabled
                    // state of every interpolation control stays as it was.
                    if (Ctrl_Profile.ctrl.fts_read_output_config(82, ref OutputCfg[0]))
                    {
                        display_quantity_unit();

                        // Editing is allowed only when both the OUT1 quantity and its Ch1 unit are
                        // 0. Any other combination disables the table and its buttons and shows
                        // the two notice labels.
                        if ((OutputCfg[0].phyQuantity == 0) && (QuantityUnit[0].Ch1_unit == 0))
                        {
                            textBoxFLstd.Enabled = true;
                            buttonWrite_Interpolation.Enabled = true;
                            dataGridViewInterpolation.Enabled = true;
                            buttonInterpolation_Delete.Enabled = true;
                            buttonInterpolation_ClearAll.Enabled = true;

                            label_Interpolation_1.Visible = false;
                            label_Interpolation_2.Visible = false;
                        }
                        else
                        {
                            textBoxFLstd.Enabled = false;
                            buttonWrite_Interpolation.Enabled = false;
                            dataGridViewInterpolation.Enabled = false;
                            buttonInterpolation_Delete.Enabled = false;
                            buttonInterpolation_ClearAll.Enabled = false;

                            label_Interpolation_1.Visible = true;
                            label_Interpolation_2.Visible = true;
                        }
                    }
                }
            }
            // Infomation
            else if (SelectedIndex == 4)
            {
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    // The info tab reads the string, checksum, calibration date, parameters,
                    // calibration data and DAC data before the product ID.
                    ReadInfoString();
                    ReadInfoCheckSum();
                    ReadInfoCaliDate();
                    ReadInfoParameter();
                    ReadInfoCaliData();
                    ReadInfoDACData();
                    ushort Product_ID = 0;
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, ref Product_ID))
                    {
                        // The slash-separated list has eight entries, indexed by bits 4 to 7 of
                        // the product ID.
                        const string CompID06TypeStrings = "外露式(空氣)/一根式(空氣)/兩根式(空氣)/06 一根式(空氣)/06 I 外露式(空氣)/06 T-A 一根式(空氣)/06 C 三根式(空氣)/06 T-W 一根式(水)";
                        string[] sCompID06TypeList = CompID06TypeStrings.Split('/');

                        // The shift by 4 with a mask of 0xf takes bits 4 to 7. A value of 0x0035
                        // gives (0x35 >> 4) & 0xf = 3, the fourth list entry.
                        int Product_ID_BIT4to7 = (Product_ID >> 4) & 0xf;
                        // Bits 4 to 7 can reach 15. Values 8 to 15 have no entry and are shown as
                        // the bare number, so 0x0085 shows "8".
                        if (Product_ID_BIT4to7 < sCompID06TypeList.Length)
                        {
                            labelCompIDValue.Text = sCompID06TypeList[Product_ID_BIT4to7];
                        }
                        else
                        {
                            labelCompIDValue.Text = Product_ID_BIT4to7.ToString();
                        }

                        // Bit 10 of the product ID adds the calibration-current note to the OUT1
                        // title.
                        if ((Product_ID & 1024) == 0)
                            labelInfo_OUT1_Title.Text = "OUT1";
                        else
                            labelInfo_OUT1_Title.Text = "OUT1 (Calib Curr Mode)";
                    }
                    else
                    {
                        labelCompIDValue.Text = "N/A";
                    }

                    ushort firmware_Device = 0;
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 454, ref firmware_Device))
                    {
                        // The low byte is shown as the firmware version and the high byte as the
                        // hardware version, both in hex. For example, 0x0312 shows "12, 3".
                        byte FW_Version = (byte)(firmware_Device & 0xff);
                        byte HW_Version = (byte)(firmware_Device >> 8);
                        labelVersionHwAsm.Text = FW_Version.ToString("X")+", "+ HW_Version.ToString("X");
                    }
                    else
                    {
                        labelVersionHwAsm.Text = "N/A";
                    }
                }
            }
            else if (SelectedIndex == mainTabControl_index_Totalizer)
            {
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    // Eight registers hold two user unit strings of four registers each.
                    ushort[] mReg = new ushort[4*2];
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1168, (ushort)mReg.Length, ref mReg))
                    {
                        ushort[] targetReg = new ushort[5];

                        // Buffer.BlockCopy counts in bytes. 4 * 2 bytes is four ushorts, so the
                        // second copy starts at byte 8, which is register 4. The fifth element of
                        // targetReg stays zero after each copy.
                        System.Buffer.BlockCopy(mReg, 0, targetReg, 0, 4 * 2);
                        TotalizerUnitUser[0] = Ctrl_Profile.ctrl.regs_to_string(targetReg);

                        System.Buffer.BlockCopy(mReg, 4 * 2, targetReg, 0, 4 * 2);
                        TotalizerUnitUser[1] = Ctrl_Profile.ctrl.regs_to_string(targetReg);
                    }
                    ushort[] targetEnum = new ushort[2];
                    // Only targetEnum[0] is decoded below; the second register read is not used.
                    Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1140, (ushort)targetEnum.Length, ref targetEnum);
                    // Bits 0 and 1 enable totalizer 1 and totalizer 2. The main toggle is active
                    // when either bit is set.
                    button_total1_enable.ActiveState = (targetEnum[0] & 1) != 0;
                    button_total2_enable.ActiveState = (targetEnum[0] & 2) != 0;
                    button_totalizer_enable.ActiveState = (targetEnum[0] & 3) != 0;
                    // After dropping bits 0 and 1, bits 2 to 5 give factor 1 and bits 6 to 9 give
                    // factor 2. Each is clamped to 8. For example, 0x0097 enables both totalizers,
                    // then 0x97 >> 2 = 0x25 gives factor 1 = 5 and factor 2 = 2.
                    targetEnum[0] = (ushort)(targetEnum[0] >> 2);
                    
                    ushort val_fact = (ushort)(targetEnum[0] & 15); // mask
                    if (val_fact > 8)
                    {
                        val_fact = 8;
                    }
                    // The flag is computed before the assignment, so it records whether the
                    // selected factor really changes.
                    mainTabControl_unit1_flag = comboBox_totalizer_factor1.SelectedIndex != val_fact;
                    comboBox_totalizer_factor1.SelectedIndex = val_fact;

                    targetEnum[0] = (ushort)(targetEnum[0] >> 4);
                    val_fact = (ushort)(targetEnum[0] & 15); // mask
                    if (val_fact > 8)
                    {
                        val_fact = 8;
                    }
                    mainTabControl_unit2_flag = comboBox_totalizer_factor2.SelectedIndex != val_fact;
                    comboBox_totalizer_factor2.SelectedIndex = val_fact;
                    float[] targetCSFactor = new float[2];
                    // Two floats from register 1160 fill the scaling-factor boxes, and two 32-bit
                    // integers from register 1152 fill the accumulation boxes.
                    Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 1160, (ushort)targetCSFactor.Length, ref targetCSFactor);
                    textBox_total1_scaling_factor1.Text = targetCSFactor[0].ToString();
                    textBox_total1_scaling_factor2.Text = targetCSFactor[1].ToString();

                    int[] targetFactorIntegerParts = new int[2];
                    Modbus_Poll.modbus.ReadInt32(Ctrl_Profile.ctrl.unitTargetStationID, 1152, (ushort)targetFactorIntegerParts.Length, ref targetFactorIntegerParts);
                    textBox_total1_accumulation_flow1.Text = targetFactorIntegerParts[0].ToString();
                    textBox_total1_accumulation_flow2.Text = targetFactorIntegerParts[1].ToString();

                }
            }
            // Factory mode
            else if (SelectedIndex == mainTabControl_index_Factory)
            {
                if (!Ctrl_Profile.ctrl.portOpen) return;
                // The factory tab reads the original data and the temperature-compensation K
                // values, by calling that button's handler directly, before the timer starts.
                ReadInfoOriginalData();
                button_Tcomp_K_read_Click(null, null);
                timerDisplay.Start();

                buttonAnalogOutputCalibPoint.Enabled = true;

                buttonAnalogOutputCalib.Enabled = true;
                buttonAnalogOutputCalib.Text = "Enable";

                ushort[] targetReg = new ushort[1];
                int Product_ID_BIT4to7 = 0;
                // Register 158 gives the product type in bits 4 to 7, used below for the value 7,
                // and in bit 0 it chooses which manufacturing-mode button is shown. If the read
                // fails the type stays 0 and all visibility set in this block keeps its previous
                // state.
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, (ushort)1, ref targetReg))
                {
                    Product_ID_BIT4to7 = (targetReg[0] >> 4) & 0xf;
                    if ((targetReg[0] & 1) == 1)
                    {
                        buttonSET_MNF_Mode.Visible = false;
                        buttonMNF_Done.Visible = true;
                    }
                    else
                    {
                        buttonSET_MNF_Mode.Visible = true;
                        buttonMNF_Done.Visible = false;
                    }
                    // The analog calibration group is shown when either output is enabled.
                    if (Ctrl_Profile.ctrl.unitEnableOutput1 || Ctrl_Profile.ctrl.unitEnableOutput2)
                    {
                        groupBoxFatCalibAnalog.Visible = true;
                    }
                    else
                    {
                        groupBoxFatCalibAnalog.Visible = false;
                    }

                    buttonAnalogOutputCalibPoint.Visible = Ctrl_Profile.ctrl.unitEnableOutput1;
                    if (Ctrl_Profile.ctrl.unitEnableOutput1)
                    {
                        // In native calibration mode only the Ch1 current button is offered;
                        // otherwise both current and voltage are offered.
                        if (Ctrl_Profile.ctrl.unitEnableNativeCalibMode == true)
                        {
                            buttonCh1Curr.Visible = true;
                            buttonCh1Volt.Visible = false;
                        }
                        else
                        {
                            buttonCh1Curr.Visible = true;
                            buttonCh1Volt.Visible = true;
                        }
                    }
                    else
                    {
                        buttonCh1Volt.Visible = buttonCh1Curr.Visible = false;
                    }

                    buttonCh2Volt.Visible = buttonCh2Curr.Visible = Ctrl_Profile.ctrl.factoryCalibDacOut2Enabled;
                    buttonCh3Pulse.Visible = Ctrl_Profile.ctrl.factoryCalibPulseEnabled;

                    // The prompt asks for voltage when OUT1 is enabled and for pulse frequency
                    // when only OUT2 is. With neither enabled, the prompt keeps its previous text.
                    if (Ctrl_Profile.ctrl.unitEnableOutput1)
                    {
                        labelAnalogOutput.Text = "PLEASE INPUT CH1 VOLTAGE =";
                        labelAnalogOutputUnit.Text = "V";
                    }
                    else if (Ctrl_Profile.ctrl.unitEnableOutput2)
                    {
                        labelAnalogOutput.Text = "PLEASE INPUT PULSE FREQ =";
                        labelAnalogOutputUnit.Text = "Hz";
                    }
                }
                factory_flow_offset = 0;
                // The offset is rounded to one decimal by scaling by 10, rounding and dividing.
                // For example, 1.26 becomes 12.6, then 13, then 1.3. Math.Round rounds halves to
                // even, so 0.25 becomes 0.2. The offset stays 0 if the read fails.
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, ref factory_flow_offset))
                {
                    factory_flow_offset *= 10;
                    factory_flow_offset=(float)Math.Round(factory_flow_offset);
                    factory_flow_offset /= 10;
                }
                // Bit 13 of register 160 is the flash write protection state. On a failed read
                // targetReg is zeroed, so the bit tests that follow see no bits set.
                if (Ctrl_Profile.ctrl.unitFlashWriteProtectionSupport)
                {
                    button_Flash_Write_Protection_User.Visible = button_Flash_Write_Protection.Visible = true;

                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, (ushort)(targetReg.Length), ref targetReg))
                    {
                        button_Flash_Write_Protection.ActiveState = (targetReg[0] & 8192) != 0;
                    }
                    else
                    {
                        button_Flash_Write_Protection.ActiveState = false;
                        targetReg[0] = 0;
                    }
                    // The label and the user button mirror the factory button. The write buttons
                    // are then updated with the inverse of the label's visibility.
                    label_Flash_Write_Protection.Visible = button_Flash_Write_Protection_User.ActiveState = button_Flash_Write_Protection.ActiveState;
                    factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                    
                    // targetReg holds register 160 here, or no bits if that read failed. Bit 10
                    // shows the temperature compensation groups, and bit 11 marks compensation as
                    // enabled.
                    if ((targetReg[0] & 1024) != 0)
                    {
                        // Product type 7 uses the second compensation group; other types use the
                        // first. The chosen group is enabled only while flash write protection is
                        // off.
                        if (Product_ID_BIT4to7 == 7)
                        {
                            groupBoxFatTempComp.Visible = groupBoxFatTempComp.Enabled = false;

                            groupBoxFatTempComp2.Visible = true;
                            groupBoxFatTempComp2.Enabled = !button_Flash_Write_Protection.ActiveState;
                        }
                        else
                        {   // product temp. compensation options
                            groupBoxFatTempComp.Visible = true;
                            groupBoxFatTempComp2.Visible = groupBoxFatTempComp2.Enabled = false;


                            groupBoxFatTempComp.Enabled = !button_Flash_Write_Protection.ActiveState;
                        }
                        if ((targetReg[0] & 2048) != 0)
                        {
                            button_Tcomp_Enable.SetStateActive();
                            // The flow-offset notice appears only when compensation is on and the
                            // rounded offset is more than 0.01 from zero. With compensation off,
                            // the notice keeps its previous visibility.
                            if (Math.Abs(factory_flow_offset) > 0.01)
                            {
                                label_FlowOffset_Notice.Visible = true;
                            }
                            else
                            {
                                label_FlowOffset_Notice.Visible = false;
                            }
                        }
                        else
                        {
                            button_Tcomp_Enable.SetStateIdle();
                        }
                    }
                    else
                    {
                        groupBoxFatTempComp.Visible = false;
                        label_FlowOffset_Notice.Visible = false;

                        groupBoxFatTempComp2.Visible = false;
                    }
                }
                else
                {
                    // Without protection support both protection buttons are hidden. The
                    // compensation groups keep their previous state.
                    button_Flash_Write_Protection_User.Visible = button_Flash_Write_Protection.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hands the open menu item to Ctrl_Profile.ctrl.objectTemp and shows the interface dialog
        /// modally. Everything after ShowDialog runs only once the dialog closes, and the branch
        /// taken depends on whether the port is open at that point.
        /// </summary>
        private void configToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.objectTemp = openToolStripMenuItem;
            FormInterface objFormInterface = new FormInterface();
            objFormInterface.ShowDialog(this);
            if (Modbus_Poll.modbus.IsOpen())
            {
                // Both output-group lists are rebuilt from output_groups. Outside the factory and
                // extended quantity modes, the two internal quantities are removed by their text.
                comboBoxOutGroup1.Items.Clear();
                comboBoxOutGroup2.Items.Clear();
                foreach (string quantity in output_groups)
                {
                    comboBoxOutGroup1.Items.Add(quantity);
                    comboBoxOutGroup2.Items.Add(quantity);
                }
                if ((!Ctrl_Profile.ctrl.factoryModeEnabled) && (!Ctrl_Profile.ctrl.factoryQuantityExMode))
                {
                    comboBoxOutGroup1.Items.Remove("Board Temperature");
                    comboBoxOutGroup1.Items.Remove("CTA Voltage");
                    comboBoxOutGroup2.Items.Remove("Board Temperature");
                    comboBoxOutGroup2.Items.Remove("CTA Voltage");
                }
                // A successful unlock marks the title with the station ID and an asterisk. It also
                // sets zero or one decimal place on all four analog limit controls, according to
                // unitDecimalSpanEnable.
                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                {
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
                    if (Ctrl_Profile.ctrl.unitDecimalSpanEnable == false)
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 0;
                        numericUpDownAnalogUpper1.DecimalPlaces = 0;
                        numericUpDownAnalogLower2.DecimalPlaces = 0;
                        numericUpDownAnalogUpper2.DecimalPlaces = 0;

                        // The firmware-version register patch runs only on the zero-decimal path.
                        Ctrl_Profile.ctrl.fw_version_register_patch();
                    }
                    else
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 1;
                        numericUpDownAnalogUpper1.DecimalPlaces = 1;
                        numericUpDownAnalogLower2.DecimalPlaces = 1;
                        numericUpDownAnalogUpper2.DecimalPlaces = 1;
                    }
                }
                // The unit lists follow the capabilities that the unlock has just read.
                output_quantity_init();

                ushort[] string_old_address_Reg = new ushort[8];
                // Eight registers from 48 hold an ASCII string with the low byte first. csValueLen
                // marks where the first NUL byte falls: 2i+1 if the low byte is NUL, 2i+2 if the
                // high byte is. The station ID is taken from the two characters ending just before
                // that position. If fewer than three bytes precede the NUL, or those characters are
                // not a number from 0 to 255, serialStationID stays as it was.
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 48, (ushort)string_old_address_Reg.Length, ref string_old_address_Reg))
                {
                    // csdata is 20 bytes, but only the first 16 are filled. For example, registers
                    // 0x3231 and 0x0033 give bytes "1", "2", "3", NUL; csValueLen becomes 4 and
                    // the characters "23" set station 23. With no NUL in the 16 bytes, the
                    // characters at 13 and 14 are used.
                    byte[] csdata = new byte[20];
                    int csValueLen = string_old_address_Reg.Length * 2;
                    for (int i = 0; i < string_old_address_Reg.Length; i++)
                    {
                        csdata[2 * i] = (byte)(string_old_address_Reg[i]);
                        csdata[2 * i + 1] = (byte)(string_old_address_Reg[i] >> 8);

                        if (csdata[2 * i] == 0)
                        {
                            csValueLen = (2 * i + 1);
                            break;
                        }
                        else if (csdata[2 * i + 1] == 0)
                        {
                            csValueLen = (2 * i + 2);
                            break;
                        }
                    }
                    byte station;
                    if (csValueLen >= 3 && byte.TryParse(Encoding.ASCII.GetString(csdata, csValueLen - 3, 2), out station))
                        Ctrl_Profile.ctrl.serialStationID = station;
                }

                // The output configurations and the totalizer tab are reloaded after the unlock
                // and the station ID have been read.
                Ctrl_Profile.ctrl.factoryCalibDataEx = CheckInfoOriginalData();
                output1_read_config();
                output2_read_config();

                mainform_totalizer_tab();
                // Bit 13 of register 160 is read again. When protection is on, the label is shown
                // and the write buttons are updated before the message box appears. A failed read
                // counts as unprotected.
                if (Ctrl_Profile.ctrl.unitFlashWriteProtectionSupport)
                {
                    button_Flash_Write_Protection_User.Visible = button_Flash_Write_Protection.Visible = true;
                    ushort[] Reg = new ushort[1];
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, (ushort)(Reg.Length), ref Reg))
                    {
                        button_Flash_Write_Protection.ActiveState = (Reg[0] & 8192) != 0;
                        if (button_Flash_Write_Protection.ActiveState)
                        {
                            label_Flash_Write_Protection.Visible = true;
                            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                            MessageBox.Show("FLASH UNDER WRITE PROTECTION!", "Modbus Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                    label_Flash_Write_Protection.Visible = button_Flash_Write_Protection.ActiveState;
                }
                else
                {
                    label_Flash_Write_Protection.Visible = false;
                    button_Flash_Write_Protection_User.Visible = button_Flash_Write_Protection.Visible = false;
                }

                // Every open-port path ends with the user button mirroring the factory button and
                // the write buttons updated from the label.
                button_Flash_Write_Protection_User.ActiveState = button_Flash_Write_Protection.ActiveState;
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
            }
            else
            {
                // With no open port, only the plain version code is shown as the title.
                this.Text = VersionCode;
            }
            // The status is reset to "Ready" whether or not a port is open.
            Ctrl_Profile.ctrl.ctrlStatus = "Ready";
            updateStatusLabel();
        }
    }
}
