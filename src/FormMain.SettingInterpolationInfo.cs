/*
 * Moves settings between the form's controls and a device over Modbus. The apply handlers check
 * text fields and unlock factory registers through Ctrl_Profile.ctrl. They then write floats or
 * words to fixed register addresses, store a status string in Ctrl_Profile.ctrl.ctrlStatus and
 * show it with updateStatusLabel. Flow values on screen are scaled by the calibration factor in
 * register 490, and temperature offsets by 1.8 when the display unit resolves to Fahrenheit, so
 * writes divide and reads multiply by the same factors. The interpolation buttons send factory
 * commands and then reread the table into the grid, while the info readers fill labels. Some read
 * failures close the port, stop timerDisplay and reset the Open menu item and title.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace UI01
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the flow and temperature offsets, low cut, span K and optional unit factor when
        /// buttonParameterAdj_Apply.StateIndex is 0; any other state reads the flow offset back
        /// instead. If the port is not open, nothing is sent and the status label is not refreshed.
        /// </summary>
        void buttonParameterAdj_Apply_Click(object sender, EventArgs e) 
        {
            // Value[0] is the flow offset and Value[1] the temperature offset; they go out
            // together as two consecutive floats starting at register 446, so their order must
            // match that layout.
            float[] Value = new float[2];

            if (Modbus_Poll.modbus.IsOpen())
            {
                if (buttonParameterAdj_Apply.StateIndex == 0)
                {
                    // NumericUpDown values are decimal and are narrowed to float here; later
                    // scaling works on these floats.
                    Value[0] = Convert.ToSingle(numericUpDownFlowOffset.Value);
                    Value[1] = Convert.ToSingle(numericUpDownTempOffset.Value);

                    float fSlopeKx, fFlowLowCut, fFlowUnit;
                    bool Funit_available = false;

                    // Inputs are checked in the order K, low cut, then unit factor; the first bad
                    // one shows a message and returns before any Modbus traffic or unlock.
                    if (!float.TryParse(textBox_SlopeK.Text, out fSlopeKx))
                    {
                        MessageBox.Show("Span Adjustment (K) is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (!float.TryParse(textBox_LowCutOff.Text, out fFlowLowCut))
                    {
                        MessageBox.Show("Flow Low Cut Off Value is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Stays 1.0 when the unit factor controls are hidden; it is only sent when
                    // Funit_available is set below.
                    fFlowUnit = 1.0f;

                    // The unit factor is validated and written only while its controls are
                    // visible. Otherwise it stays 1.0 and register 41131 is left untouched.
                    if (labelFunit.Visible && textBox_Funit.Visible)
                    {
                        if (!float.TryParse(textBox_Funit.Text, out fFlowUnit))
                        {
                            MessageBox.Show("Value of Calib Unit Factor is nivalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Zero and negative factors are both rejected, so a value of exactly 0
                        // never reaches register 41131.
                        if (fFlowUnit <= 0.0)
                        {
                            MessageBox.Show("Value of Calib Unit Factor must great then zero", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        Funit_available = true;
                    }

                    // No register is written unless the unlock succeeds; a failed unlock skips
                    // every write, including the unit factor.
                    if (Ctrl_Profile.ctrl.fts_factory_unlock())
                    {
                        float FlowCalibration;
                        ushort u_flow, u_temp;

                        // If register 490 cannot be read, these defaults stay in place: the
                        // offsets and low cut are written exactly as entered and the temperature
                        // offset is not converted.
                        u_flow = u_temp = 0;
                        FlowCalibration = 1.0f;

                        if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref FlowCalibration))
                        {
                            // The display line selections are used directly as unit codes;
                            // Convert.ToUInt16 throws OverflowException if a combo has no
                            // selection (-1).
                            ushort Unit1 = Convert.ToUInt16(comboBoxDispLine1.SelectedIndex);
                            ushort Unit2 = Convert.ToUInt16(comboBoxDispLine2.SelectedIndex);

                            // Resolves which display line carries the flow unit and which the
                            // temperature unit, so the temperature conversion below follows the
                            // unit actually shown.
                            setting_update_offset_per_unit(Unit1, Unit2, ref u_flow, ref u_temp);

                            // Screen values are in displayed units and the device stores them
                            // divided by its calibration factor. Example: an offset of 0.5 with
                            // FlowCalibration 2.0 is written as 0.25, and the read paths multiply
                            // it back to 0.5.
                            Value[0] = Value[0] / FlowCalibration;
                            fFlowLowCut = fFlowLowCut / FlowCalibration;

                            // The temperature offset is converted only when the resolved
                            // temperature display unit is Fahrenheit. An offset is a difference,
                            // so it is scaled without the 32 degree shift: 1.8 °F gives 1 °C.
                            if (u_temp == setting_lcm_unit_Temp_DegFahrenheit)
                                Value[1] = (float)(Value[1] / 1.8);
                        }

                        // The writes are chained: offsets at 446, then low cut at 40984, then K at
                        // 40996; each later write runs only when the earlier one succeeded.
                        if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, Value))
                        {
                            if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40984, fFlowLowCut))
                            {
                                // The result of the K write is not checked, so the status reads
                                // "Write Adj Parameter" whether or not it was accepted.
                                Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40996, fSlopeKx);

                                Ctrl_Profile.ctrl.ctrlStatus = "Write Adj Parameter";
                            }
                            else
                            {
                                // The low cut write failed, so K is not written; this status
                                // string is what the user sees for that case.
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Low Cut Parameter";
                            }

                        }
                        else
                        {
                            // The offset write failed, so neither the low cut nor K is sent.
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Adj Parameter Error";
                        }

                        // The unit factor is written even when the writes above failed, and its
                        // status string then replaces theirs.
                        if (Funit_available)
                        {
                            if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 41131, fFlowUnit))
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters";
                            }
                            else
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                            }
                        }
                        else if (Ctrl_Profile.ctrl.ctrlStatus == "Write Adj Parameter")
                        {
                            // Without the unit factor, this replaces the status of the offset and
                            // low cut writes above only when they succeeded; a failure stays shown.
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters";
                        }

                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
                    }

                }// Read
                else
                {
                    // Read path: after unlocking, factory command 0x0407 with argument 0 must
                    // succeed before register 446 is read.
                    if (Ctrl_Profile.ctrl.fts_factory_unlock())
                    {
                        if (Ctrl_Profile.ctrl.fts_factory_command(0x0407, 0))
                        {
                            float tmp = 0.0f;
                            // Only the first float at 446, the flow offset, is read here; the
                            // temperature offset control is left as it was.
                            if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, ref tmp))
                            {
                                float Cal = 1.0f;

                                // If 490 cannot be read, the raw value is shown unscaled. Example:
                                // raw 0.25 with Cal 2.0 shows 0.5.
                                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref Cal))
                                {
                                    tmp = tmp * Cal;
                                }

                                // Convert.ToDecimal throws OverflowException for NaN or infinity,
                                // and the NumericUpDown throws ArgumentOutOfRangeException if the
                                // value lies outside its Minimum and Maximum.
                                numericUpDownFlowOffset.Value = Convert.ToDecimal(tmp);

                                Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Offset Parameter";
                            }
                            else
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Offset Error";
                            }

                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset Flow Offset Error";
                        }
                    }
                }

                // Runs after both the write and the read path, but only while the port is open.
                updateStatusLabel();
            }
        }

        /// <summary>
        /// Validates the process conditions and pipe geometry, then writes them. Any validation
        /// failure shows a message and returns before the unlock. SelectedIndex 0 means a round
        /// pipe with a diameter; any other index, including -1, is treated as a duct with width and
        /// height.
        /// </summary>
        private void buttonProcess_Apply_Click(object sender, System.EventArgs e)
        {
            // TryParse assigns its out argument even on failure, so these starting values matter
            // only for fTempHeight, which is parsed only on the duct path.
            float fTempTemperature = 20.0f, fTempDiaWidth = 20.0f;
            ushort fTempHeight = 300;
            float fTempPressure = 101.325f, fTempRH = 50.0f;
            float fTmpProfile = 0.747f;

            if (!float.TryParse(textBox_Temper.Text, out fTempTemperature))
            {
                MessageBox.Show("Value of Inner Pipe Diameter is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Both ends are inclusive: -20 and 100 pass, -20.1 fails.
            if (fTempTemperature < -20.0f || fTempTemperature > 100.0f)
            {
                MessageBox.Show("Normal Condition Temperature from -20°C to 100°C", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (comboBoxProcessPipeShape.SelectedIndex == 0)
            {
                if (!float.TryParse(textBox_Diameter_Width.Text, out fTempDiaWidth))
                {
                    MessageBox.Show("Value of Inner Pipe Diameter is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (fTempDiaWidth < 1.0f || fTempDiaWidth > 9999.0f)
                {
                    MessageBox.Show("Inner Pipe Diameteris from 1mm to 9999mm", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                if (!float.TryParse(textBox_Diameter_Width.Text, out fTempDiaWidth))
                {
                    MessageBox.Show("Value of Width is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (fTempDiaWidth < 1.0f || fTempDiaWidth > 9999.0f)
                {
                    MessageBox.Show("Duct Width from 1mm to 9999mm", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Height is parsed as ushort, so negative or fractional text such as "12.5" fails
                // here rather than at the range check.
                if (!ushort.TryParse(textBox_Height.Text, out fTempHeight))
                {
                    MessageBox.Show("Value of Height is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (fTempHeight < 1 || fTempHeight > 9999)
                {
                    MessageBox.Show("Duct Height from 1mm to 9999mm", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

            }

            if (!float.TryParse(textBox_Pressure.Text, out fTempPressure))
            {
                MessageBox.Show("Value of Pressure is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Accepted range is 10 to 10000 inclusive, in the units given by the message.
            if (fTempPressure < 10.0f || fTempPressure > 10000.0f)
            {
                MessageBox.Show("Value of Pressure from 10mBar to 10000mBar", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!float.TryParse(textBox_RelativeHumidity.Text, out fTempRH))
            {
                MessageBox.Show("Value of Relative Humidity is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (fTempRH < 0.0f || fTempRH > 100.0f)
            {
                MessageBox.Show("Value of Relative Humidity from 0% to 100%", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!float.TryParse(textBox_ProfileFactor.Text, out fTmpProfile))
            {
                MessageBox.Show("Value of Profile Factor is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Both 0 and 1 are accepted as profile factors.
            if (fTmpProfile < 0.0f || fTmpProfile > 1.0f)
            {
                MessageBox.Show("Value of Profile Factor from 0 to 1", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The unlock result is not checked; the writes below are attempted either way.
            Ctrl_Profile.ctrl.fts_factory_unlock();

            // vG2 is reused for two pairs: profile factor and temperature at 482, then relative
            // humidity and pressure at 40976. The order within each pair is the register order.
            float[] vG2 = new float[2];
            vG2[0] = fTmpProfile;
            vG2[1] = fTempTemperature;

            if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 482, 2, vG2))
            {
                vG2[0] = fTempRH;
                vG2[1] = fTempPressure;

                if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40976, 2, vG2))
                {
                    int eTmp;
                    // Bit 15 of device_control_word holds the shape: clear for index 0, set for
                    // index 1. The word is written only when that bit differs from the combo
                    // selection.
                    eTmp = ((device_control_word & 0x8000) == 0 ? 0 : 1);

                    if (eTmp != comboBoxProcessPipeShape.SelectedIndex)
                    {
                        // Only bit 15 is cleared, so the other 15 bits are kept. Example: 0x8003
                        // becomes 0x0003 for a round pipe, and 0x0003 becomes 0x8003 for a duct.
                        device_control_word &= 0x7fff;

                        if (comboBoxProcessPipeShape.SelectedIndex == 1)
                            device_control_word |= 0x8000;

                        // device_control_word is changed in place before this write. On failure
                        // the handler sets its own status and returns, skipping the dimension
                        // writes.
                        if (!Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41036, device_control_word))
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                            updateStatusLabel();
                            return;
                        }
                    }

                    if (comboBoxProcessPipeShape.SelectedIndex == 0)
                    {
                        // The diameter is one float at 41128. device_pipe_diameter is updated only
                        // when the write succeeds; comboBoxProcessPipeShape_SelectedIndexChanged
                        // refills the text box from it.
                        if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 41128, fTempDiaWidth))
                        {
                            device_pipe_diameter = fTempDiaWidth;
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Done";
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                        }
                    }
                    else
                    {
                        ushort[] vU = new ushort[2];
                        // Width and height go out as two 16-bit words at 41121 and 41122.
                        // Convert.ToUInt16 rounds a float to the nearest integer with ties to
                        // even, so 12.5 becomes 12 and 13.5 becomes 14. The 1 to 9999 check keeps
                        // the value within range.
                        vU[0] = Convert.ToUInt16(fTempDiaWidth);
                        vU[1] = Convert.ToUInt16(fTempHeight);

                        if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41121, 2, vU))
                        {
                            device_pipe_width = vU[0];
                            device_pipe_height = vU[1];
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Done";
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                        }
                    }

                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
            }

            updateStatusLabel();

        }

        /// <summary>
        /// Sends brightness with factory command 0x0510. If that succeeds, it sends decimal point
        /// settings with 0x0512, but only when the expansion span is enabled, and then writes the
        /// packed display units to register 456. A failed brightness command stops everything after
        /// it.
        /// </summary>
        private void buttonMisc_Apply_Click(object sender, System.EventArgs e)
        {
            ushort fBright = 0, fNumLine1 = 0, fNumLine2 = 0;

            fBright = Convert.ToUInt16(numericUpDownBrightness.Value);
            fNumLine1 = (ushort)comboBoxDecpLine1.SelectedIndex;
            fNumLine2 = (ushort)comboBoxDecpLine2.SelectedIndex;
            ushort fDecp = (ushort)((fNumLine2 << 3) | fNumLine1 | 36);

            if (Ctrl_Profile.ctrl.fts_factory_command(0x0510, fBright))
            {
                // The result of the 0x0512 command is not checked; the unit write below runs
                // either way.
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                    Ctrl_Profile.ctrl.fts_factory_command(0x0512, fDecp);

                {
                    ushort Unit1, Unit2;
                    Unit1 = Convert.ToUInt16(comboBoxDispLine1.SelectedIndex);
                    Unit2 = Convert.ToUInt16(comboBoxDispLine2.SelectedIndex);

                    Unit1 &= 0x000f;
                    Unit2 &= 0x000f;

                    ushort fTmp = (ushort)(Unit1 | (Unit2 << 4));

                    if (Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 456, fTmp))
                    {
                        // After the write succeeds, the two-argument overload relabels the unit
                        // fields and rereads the low cut and offsets for the new units. Only then
                        // is command 0xaa80 sent, and only when the span is enabled.
                        setting_update_offset_per_unit(Unit1, Unit2);

                        if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                            Ctrl_Profile.ctrl.fts_factory_command(0xaa80, 0);

                        Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Done";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Fail";
                    }
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Fail";
            }


            updateStatusLabel();
        }

        /// <summary>
        /// Zeroes both offsets at 446, writes default communication settings through
        /// fts_write_setting, then reads two floats at register 0 to check the link. If the first
        /// write fails, nothing else happens and the status label is not refreshed.
        /// </summary>
        private void buttonRecall_Click(object sender, System.EventArgs e)
        {
            float[] Value = new float[2];

            Value[0] = Value[1] = 0.0f;
            ushort ID, Baud, Type;
            float pressure;
            short compensation;

            if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, Value))
            {
                // These defaults are put into the ID spinner and the two combos before the device
                // write, so the controls show them even if fts_write_setting fails.
                ID = 1;
                Baud = 0;
                Type = 0;
                pressure = 1013.25f;
                compensation = 11440;

                numericUpDownDeviceID.Value = ID;
                comboBoxDeviceBaudRate.SelectedIndex = Baud;
                comboBoxDeviceFrameType.SelectedIndex = Type;

                if (Ctrl_Profile.ctrl.fts_write_setting(ID, Baud, Type, pressure, compensation))
                {
                    // Waits 100 ms after the settings write before the read-back at register 0.
                    System.Threading.Thread.Sleep(100);
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Setting";

                    // A failed read-back is treated as a lost link. The port is closed, the
                    // display timer stopped and busy cleared. FirstEntry is set, portOpen is
                    // refreshed from IsOpen, and the menu text and title are reset. The status
                    // stays "Write Setting".
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0, 2, ref Value))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Recall Factory Setting Success";
                    }
                    else
                    {
                        MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        Modbus_Poll.modbus.Close();
                        this.timerDisplay.Stop();
                        Modbus_Poll.modbus.busy = false;
                        FirstEntry = true;
                        Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();

                        this.openToolStripMenuItem.Text = "&Open";
                        this.Text = VersionCode;
                    }

                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Recall Factory Setting Error";
                }

                updateStatusLabel();

            }

        }


        /// <summary>
        /// Does nothing unless button_P_Parameters_Enable is active. Otherwise it switches the
        /// dimension label and the height field's visibility, and refills the boxes from the cached
        /// device_pipe_* values only while the port is open.
        /// </summary>
        private void comboBoxProcessPipeShape_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (button_P_Parameters_Enable.ActiveState)
            {
                if (comboBoxProcessPipeShape.SelectedIndex == 0)
                {
                    labelPP_Diameter_Width.Text = "Inner Diameter (mm)";

                    labelPP_Height.Visible = false;
                    textBox_Height.Visible = false;

                    if (Modbus_Poll.modbus.IsOpen())
                        textBox_Diameter_Width.Text = device_pipe_diameter.ToString();

                }
                else
                {
                    labelPP_Diameter_Width.Text = "Width (mm)";

                    labelPP_Height.Visible = true;
                    textBox_Height.Visible = true;

                    if (Modbus_Poll.modbus.IsOpen())
                    {
                        textBox_Diameter_Width.Text = device_pipe_width.ToString();
                        textBox_Height.Text = device_pipe_height.ToString();
                    }

                }

            }

        }

        /// <summary>
        /// Converts an absolute temperature, so the 32 degree shift applies: 25 °C gives 77 °F.
        /// </summary>
        private float temperature_c2f(float value)
        {
            return (float)(value * 1.8 + 32.0);
        }


        /// <summary>
        /// Inverse of temperature_c2f: 77 °F gives 25 °C.
        /// </summary>
        private float temperature_f2c(float value)
        {
            return (float)((value - 32.0f) / 1.8);
        }


        private void setting_update_offset_per_unit(ushort eUnit1, ushort eUnit2, ref ushort eFlow, ref ushort eTemp)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                if (eUnit1 <= setting_lcm_unit_Flow_Last)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_Last)
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = eUnit1;
                        eTemp = eUnit2;
                    }
                    else
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                }
                else if (eUnit1 <= setting_lcm_unit_Temp_DegFahrenheit)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_Last)
                    {
                        eFlow = eUnit2;
                        eTemp = eUnit1;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                    else
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                }
                else
                {
                    eFlow = setting_lcm_unit_Flow_ms;
                    eTemp = setting_lcm_unit_Temp_DegFahrenheit;
                }
            }
            else
            {
                if (eUnit1 <= setting_lcm_unit_Flow_Last)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_Last)
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = eUnit1;
                        eTemp = eUnit2;
                    }
                    else
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                }
                else if (eUnit1 <= setting_lcm_unit_Temp_DegFahrenheit)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_Last)
                    {
                        eFlow = eUnit2;
                        eTemp = eUnit1;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                    else
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                }
                else
                {
                    eFlow = setting_lcm_unit_Flow_ms;
                    eTemp = setting_lcm_unit_Temp_DegFahrenheit;
                }
            }
        }

        /// <summary>
        /// Updates the three unit labels for the chosen display units, then rereads the low cut at
        /// 40984 and both offsets at 446 and shows them in display units. OutputUnitFlow is indexed
        /// by the flow code, and OutputUnitTemp by the temperature code minus
        /// OutputUnitFlow.length. For example, with N flow names, temperature code N maps to
        /// OutputUnitTemp[0]. The two unitEnableCMM branches do the same work.
        /// </summary>
        private void setting_update_offset_per_unit(ushort eUnit1, ushort eUnit2)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                ushort eFlow = setting_lcm_unit_Flow_ms;
                ushort eTemp = setting_lcm_unit_Temp_DegCelsius;

                setting_update_offset_per_unit(eUnit1, eUnit2, ref eFlow, ref eTemp);

                string tmpStr = "(" + OutputUnitFlow[eFlow] + ")";

                label_Flow_Unit.Text = tmpStr;
                label_LowCut_Unit.Text = tmpStr;
                label_Temp_Unit.Text = "(" + OutputUnitTemp[eTemp - OutputUnitFlow.Length] + ")";

                float Cal = 1.0f;

                // If 490 cannot be read, the low cut and offset controls keep their previous
                // values; only the labels change.
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref Cal))
                {
                    float fTmp = 0.0f;

                    if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40984, ref fTmp))
                    {
                        fTmp *= Cal;
                        // Shown with four decimal places. Example: raw 0.01 with Cal 2.0 shows
                        // "0.0200".
                        textBox_LowCutOff.Text = fTmp.ToString("f4");
                    }

                    float[] vG2 = new float[2];

                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, ref vG2))
                    {
                        vG2[0] *= Cal;
                        numericUpDownFlowOffset.Value = Convert.ToDecimal(vG2[0]);

                        // This mirrors the division by 1.8 in the apply handler: a stored 1 °C
                        // offset is shown as 1.8 when the temperature unit is Fahrenheit.
                        if (eTemp == setting_lcm_unit_Temp_DegFahrenheit)
                            vG2[1] = (float)(vG2[1] * 1.8);

                        numericUpDownTempOffset.Value = Convert.ToDecimal(vG2[1]);
                    }
                }

            }
            else
            {
                // Same sequence as the branch above.
                ushort eFlow = setting_lcm_unit_Flow_ms;
                ushort eTemp = setting_lcm_unit_Temp_DegCelsius;

                setting_update_offset_per_unit(eUnit1, eUnit2, ref eFlow, ref eTemp);

                string tmpStr = "(" + OutputUnitFlow[eFlow] + ")";

                label_Flow_Unit.Text = tmpStr;
                label_LowCut_Unit.Text = tmpStr;
                label_Temp_Unit.Text = "(" + OutputUnitTemp[eTemp - OutputUnitFlow.Length] + ")";

                float Cal = 1.0f;

                // If 490 cannot be read, nothing is reread and the fields keep their values.
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref Cal))
                {
                    float fTmp = 0.0f;

                    if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40984, ref fTmp))
                    {
                        fTmp *= Cal;
                        textBox_LowCutOff.Text = fTmp.ToString("f4");
                    }

                    float[] vG2 = new float[2];

                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, ref vG2))
                    {
                        vG2[0] *= Cal;
                        numericUpDownFlowOffset.Value = Convert.ToDecimal(vG2[0]);

                        // Same Fahrenheit scaling of the offset as above, without the 32 degree
                        // shift.
                        if (eTemp == setting_lcm_unit_Temp_DegFahrenheit)
                            vG2[1] = (float)(vG2[1] * 1.8);

                        numericUpDownTempOffset.Value = Convert.ToDecimal(vG2[1]);
                    }
                }

            }
        }

        /// <summary>
        /// Reads 20 floats from register 556 into the grid's first 10 rows. Entries 0 to 9 belong
        /// to column 0 and entries 10 to 19 to column 1, and NaN becomes 999. A row's cells are
        /// left blank when its column 0 value formats as 999.00; otherwise column 1 shows entry n +
        /// 10. On read failure with portOpen set, the link is torn down; either way it returns
        /// false.
        /// </summary>
        private bool ReadInterpolationTable()
        {
            float[] table_values = new float[20];//讀取的數值寫入DataBuffer
            //Reading data from the interpolation table
            if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 556, 20, ref table_values))
            {
                // The grid needs at least 10 rows, or Rows[n] throws.
                for (int n = 0; n < 10; n++)
                {
                    for (int m = 0; m < 2; m++)
                    {
                        if (float.IsNaN(table_values[n]))
                        {
                            table_values[n] = 999;
                        }
                        if (float.IsNaN(table_values[n + 10]))
                        {
                            table_values[n + 10] = 999;
                        }

                        if (m == 0)
                        {
                            // The check is on the formatted text, so any value that rounds to
                            // 999.00, such as 998.996, also shows as blank.
                            if (ObjectToFloat(table_values[n]).ToString("F2") == "999.00")
                            {
                                dataGridViewInterpolation.Rows[n].Cells[m].Value = " ";
                            }
                            else
                            {
                                dataGridViewInterpolation.Rows[n].Cells[m].Value = ObjectToFloat(table_values[n]).ToString("F2");
                            }
                        }
                        else
                        {
                            if (ObjectToFloat(table_values[n]).ToString("F2") == "999.00")
                            {
                                dataGridViewInterpolation.Rows[n].Cells[m].Value = " ";
                            }
                            else
                            {
                                dataGridViewInterpolation.Rows[n].Cells[m].Value = ObjectToFloat(table_values[n + 10]).ToString("F2");
                            }
                        }
                    }

                }

                return true;
            }
            else
            {
                // When portOpen is already false, the failure returns false with no message or
                // teardown.
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Modbus_Poll.modbus.Close();
                    this.timerDisplay.Stop();
                    Modbus_Poll.modbus.busy = false;
                    FirstEntry = true;
                    Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                    this.Text = VersionCode;
                    this.openToolStripMenuItem.Text = "&Open";
                }
            }
            return false;
        }

        /// <summary>
        /// Shows the outcome of ReadInterpolationTable as a status string.
        /// </summary>
        private void buttonInterpolation_Read_Click(object sender, EventArgs e)
        {
            if (ReadInterpolationTable())
                Ctrl_Profile.ctrl.ctrlStatus = "Read Interpolation Table Success";
            else
                Ctrl_Profile.ctrl.ctrlStatus = "Read Interpolation Table Error";

            updateStatusLabel();
        }

        /// <summary>
        /// Filters typing in the FLstd box. Enter parses the text and stores it in FLstd, and
        /// backspace always passes. Any other key is rejected unless appending it to the end of the
        /// current text still parses as a float under the current culture. Example: "12" plus "."
        /// gives "12." and is accepted; "12.5" plus "x" is rejected.
        /// </summary>
        private void textBoxFLstd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x0D)  //Enter key
            {
                TextBox tB = (TextBox)sender;
                string ss = tB.Text;

                float TmpData;

                if (float.TryParse(ss, out TmpData))
                {
                    // Enter stores the value only when it parses; otherwise FLstd keeps its old
                    // value and nothing else changes.
                    FLstd = Convert.ToSingle(textBoxFLstd.Text);
                    textBoxFLstd.Enabled = false;
                    buttonWrite_Interpolation.Enabled = false;
                    textBoxFLstd.Enabled = true;
                    buttonWrite_Interpolation.Enabled = true;
                }

            }
            else if (e.KeyChar != (char)0x08)
            {
                TextBox tB = (TextBox)sender;
                string ss = tB.Text;

                // A lone sign cannot parse, so '-' or '+' is let through only as the first
                // character of an empty box.
                if (ss == String.Empty)
                {
                    if (e.KeyChar == '-' || e.KeyChar == '+')
                        return;
                }

                ss += e.KeyChar;

                float TmpData;

                if (!float.TryParse(ss, out TmpData))
                {
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Unlocks, then sends the standard value with command 0x0902 without waiting for a reply.
        /// The status label and a fresh table read run afterwards, even when the unlock failed.
        /// </summary>
        private void buttonWrite_Interpolation_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {
                if (textBoxFLstd.Text != "")
                {
                    // Sent as hundredths in one 16-bit word, so 12.5 becomes 1250. The value is
                    // rounded to the nearest hundredth, and values outside 0 to 655.35 do not fit.
                    // An empty box sends nothing, but the table is still reread.
                    ushort InterpolationStdValue = (ushort)Math.Round(Convert.ToSingle(textBoxFLstd.Text) * 100);
                    if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0902, InterpolationStdValue))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Interpolation Success";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Interpolation Error";
                    }
                }

            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }

            updateStatusLabel();
            ReadInterpolationTable();
        }

        /// <summary>
        /// Unlocks, then sends command 0x0901 with 0xFFFF to clear every point. The status is shown
        /// and the table reread whether or not the unlock succeeded.
        /// </summary>
        private void buttonInterpolation_ClearAll_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {
                if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0901, 0xFFFF))
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear All Interpolation Success";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear All Interpolation Error";
                }


            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }

            updateStatusLabel();
            ReadInterpolationTable();
        }

        /// <summary>
        /// Remembers the clicked row in InterpolationIndex for the Delete button.
        /// </summary>
        private void dataGridViewInterpolation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click (row -1) selects no point.
            if (e.RowIndex >= 0)
                InterpolationIndex = e.RowIndex;
        }

        /// <summary>
        /// Sends command 0x0901 with the selected row index, so row 0 sends 0. The status text
        /// joins "Clear Point" and the index with no space, for example "Clear Point3 Interpolation
        /// Success". The table is reread afterwards in every case.
        /// </summary>
        private void buttonInterpolation_Delete_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {
                // The index is that of the last row clicked; a header click leaves it as it was,
                // so Delete never sends 0xFFFF, the clear-all argument.
                if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0901, (ushort)(InterpolationIndex)))
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear Point" + Convert.ToString(InterpolationIndex) + " Interpolation Success";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear Point" + Convert.ToString(InterpolationIndex) + " Interpolation Error";
                }

            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }

            updateStatusLabel();
            ReadInterpolationTable();
        }

        /// <summary>
        /// Reads one register at 0x004A with function code 3 and shows it as four uppercase hex
        /// digits, so 4660 is shown as "1234". On failure the label is left unchanged.
        /// </summary>
        private void ReadInfoCheckSum()
        {
            ushort readLen = 1;
            ushort[] dataBuffer = new ushort[readLen];

            if (Modbus_Poll.modbus.SendFc3(Ctrl_Profile.ctrl.unitTargetStationID, 0x004A, readLen, ref dataBuffer))
            {
                labelInfo_FwChkSum.Text = dataBuffer[0].ToString("X4");
            }
        }

        /// <summary>
        /// Reads three ASCII strings: the model name from 8 registers at 0x0020, the serial number
        /// from 8 at 0x0030 and the firmware version from 5 at 0x0040. Each register gives its low
        /// byte first, and the text stops at the first zero byte. Only a failed model read tears
        /// down the link, and the serial and firmware reads are still attempted after it.
        /// </summary>
        private void ReadInfoString()
        {
            ushort readLen = 8;
            ushort[] dataBuffer = new ushort[8];
            ushort[] dataBuffer2 = new ushort[8];
            ushort[] dataBuffer3 = new ushort[5];

            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0020, readLen, ref dataBuffer))
            {
                // Twenty bytes hold up to 10 registers, which covers both the 8-register and
                // 5-register reads.
                byte[] tmpRX8 = new byte[20];

                // With no zero byte the whole buffer is used: 16 characters for 8 registers, 10
                // for 5.
                int j = dataBuffer.Length * 2;

                for (int i = 0; i < dataBuffer.Length; i++)
                {
                    tmpRX8[2 * i] = (byte)(dataBuffer[i]);
                    tmpRX8[2 * i + 1] = (byte)(dataBuffer[i] >> 8);

                    // Registers 0x4241 and 0x0043 give the bytes 41 42 43 00, so j ends at 3 and
                    // the text is "ABC".
                    if (tmpRX8[2 * i] == 0x00)
                    {
                        j = 2 * i;
                        break;
                    }
                    else if (tmpRX8[2 * i + 1] == 0x00)
                    {
                        j = 2 * i + 1;
                        break;
                    }
                }

                labelInfo_ModelName.Text = System.Text.Encoding.ASCII.GetString(tmpRX8, 0, j);

            }
            else
            {
                MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Modbus_Poll.modbus.Close();
                this.timerDisplay.Stop();
                Modbus_Poll.modbus.busy = false;
                FirstEntry = true;
                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                this.Text = VersionCode;
                this.openToolStripMenuItem.Text = "&Open";
            }

            // Runs after the model read whether it succeeded or not, before the serial read.
            updateStatusLabel();

            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0030, readLen, ref dataBuffer2))
            {
                byte[] tmpRX8 = new byte[20];

                // Same decoding as the model name, with the same 16-character limit.
                int j = dataBuffer2.Length * 2;

                for (int i = 0; i < dataBuffer2.Length; i++)
                {
                    tmpRX8[2 * i] = (byte)(dataBuffer2[i]);
                    tmpRX8[2 * i + 1] = (byte)(dataBuffer2[i] >> 8);
                    if (tmpRX8[2 * i] == 0x00)
                    {
                        j = 2 * i;
                        break;
                    }
                    else if (tmpRX8[2 * i + 1] == 0x00)
                    {
                        j = 2 * i + 1;
                        break;
                    }
                }

                labelInfo_SerialNo.Text = System.Text.Encoding.ASCII.GetString(tmpRX8, 0, j);

            }

            // The firmware string spans 5 registers, so the length is reduced to match
            // dataBuffer3.
            readLen = 5;

            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0040, readLen, ref dataBuffer3))
            {
                byte[] tmpRX8 = new byte[20];

                int j = dataBuffer3.Length * 2;

                // Same low-byte-first decoding, cut at the first zero byte; at most 10 characters.
                for (int i = 0; i < dataBuffer3.Length; i++)
                {
                    tmpRX8[2 * i] = (byte)(dataBuffer3[i]);
                    tmpRX8[2 * i + 1] = (byte)(dataBuffer3[i] >> 8);
                    if (tmpRX8[2 * i] == 0x00)
                    {
                        j = 2 * i;
                        break;
                    }
                    else if (tmpRX8[2 * i + 1] == 0x00)
                    {
                        j = 2 * i + 1;
                        break;
                    }

                }

                labelInfo_FwVer.Text = System.Text.Encoding.ASCII.GetString(tmpRX8, 0, j);
            }
        }

        /// <summary>
        /// Reads two registers at 0x027C. The first is printed as a plain number, and the second is
        /// split into its high and low bytes, each with two digits, all joined by dashes. Example:
        /// {12, 0x0305} shows "12-03-05". On failure the label is unchanged.
        /// </summary>
        private void ReadInfoCaliDate()
        {
            ushort readLen = 2;
            ushort[] dataBuffer = new ushort[readLen];

            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x027C, readLen, ref dataBuffer))
            {
                labelInfo_Date.Text = dataBuffer[0].ToString("D") + "-" + (dataBuffer[1] >> 8).ToString("D2") + "-" + (dataBuffer[1] & 0x00ff).ToString("D2");
            }
        }

        /// <summary>
        /// Shows the raw offsets at 446 with one decimal. Unlike the setting controls, no register
        /// 490 scaling or Fahrenheit conversion is applied.
        /// </summary>
        private void ReadInfoParameter()
        {
            float[] v_fG2 = new float[2];

            if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, ref v_fG2))
            {
                labelInfo_FlowOffset.Text = v_fG2[0].ToString("f1");
                labelInfo_TempOffset.Text = v_fG2[1].ToString("f1");
            }
        }
        
    }
}
