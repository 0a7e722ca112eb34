/*
 * Drives the calibration and factory pages of the main form by reading device values over Modbus
 * from the unit at Ctrl_Profile.ctrl.unitTargetStationID, formatting them into labels and
 * OriginalDataGrid, and writing user edits back. The totalizer handlers return early unless
 * Modbus_Poll.modbus.IsOpen(). Each device action reports its outcome through
 * Ctrl_Profile.ctrl.ctrlStatus and updateStatusLabel. Totalizer switches, units and the pulse
 * output go through Ctrl_Profile.ctrl.fts_factory_command. Counters, scaling factors, unit strings
 * and calibration pages are written as raw registers. Calibration values travel as unsigned words,
 * with flow in thousandths and temperature in hundredths, so the reads divide by 1000 and 100 and
 * the page write multiplies back up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UI01.Calib;
namespace UI01
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Fills the calibration info labels from two independent reads, so one read can fail while
        /// the other still updates its labels.
        /// </summary>
        private void ReadInfoCaliData()
        {
            // The lower flow label gets a fixed "0.0" and is never read from the device; only the
            // upper flow comes from a register.
            labelInfo_Lower_Flow.Text = "0.0";
            short reg_val_short = 0;
            // The raw signed register is shown as is with one decimal, so 123 displays as "123.0".
            // On a failed read the label keeps its old text.
            if (Modbus_Poll.modbus.ReadSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x01BC, ref reg_val_short))
            {
                labelInfo_Upper_Flow.Text = reg_val_short.ToString("f1");
            }
            short[] reg_val_short_array = new short[2];
            // Reads two consecutive signed registers from 138: [0] is the upper temperature and
            // [1] the lower, both in hundredths, so 2534 becomes 25.34 and displays as "25.3".
            if (Modbus_Poll.modbus.ReadInt16(Ctrl_Profile.ctrl.unitTargetStationID, 138, 2, ref reg_val_short_array))
            {
                labelInfo_Upper_Temperature.Text = (reg_val_short_array[0] / 100.0f).ToString("f1");
                labelInfo_Lower_Temperature.Text = (reg_val_short_array[1] / 100.0f).ToString("f1");
            }
        }
        /// <summary>
        /// Reads the output channel readbacks. The float at register 150 is only requested after
        /// the four-word read from 176 succeeds, so a failed first read leaves all four labels
        /// unchanged.
        /// </summary>
        private void ReadInfoDACData()
        {
            ushort[] reg_val_ushort = new ushort[4];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 176, 4, ref reg_val_ushort))
            {
                float out2 = 1;
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 150, ref out2))
                {
                    // The float is scaled by 100 before display, so 0.125 shows as "12.50". If
                    // this read fails, only the OUT2 voltage label keeps its old text.
                    out2 *= 100;
                    labelInfo_OUT2_Voltage.Text = out2.ToString("f2");
                }
                // Readbacks are in thousandths: 4500 becomes "4.50".
                labelInfo_OUT1_Voltage.Text = (reg_val_ushort[0] / 1000.0f).ToString("f2");
                labelInfo_OUT1_Current.Text = (reg_val_ushort[1] / 1000.0f).ToString("f2");
                labelInfo_OUT2_Current.Text = (reg_val_ushort[3] / 1000.0f).ToString("f2");
            }
        }
        /// <summary>
        /// Wraps a value in single quotes and doubles any quote inside it, so it's becomes 'it''s'
        /// and null becomes ''. Every cell passed to excel_open_insert goes through this.
        /// </summary>
        private string stringToSqlString(string s)
        {
            return "\'" + (s ?? "").Replace("\'", "\'\'") + "\'";
        }
        /// <summary>
        /// Lets the user pick a workbook and then runs the same write as the Write button, so both
        /// buttons end up in excel_open_insert.
        /// </summary>
        private void buttonInfo_Open_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the modal dialog and the write run, which blocks a
            // second click from starting another dialog.
            buttonInfo_Open.Enabled = false;
            OpenFileDialog open_ex_dialog = new OpenFileDialog();
            open_ex_dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            open_ex_dialog.Filter = "xls files (*.xls)|*.xls|xlsx files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            open_ex_dialog.FilterIndex = 1;
            open_ex_dialog.RestoreDirectory = true;
            // With CheckFileExists off, a name that does not exist yet can be typed. The decision
            // to create or open it is left to the write path.
            open_ex_dialog.CheckFileExists = false;

            if (open_ex_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path is kept in ExcelFilePath, so later Write clicks go to the same
                // file without asking again.
                ExcelFilePath = open_ex_dialog.FileName;
                buttonInfo_Write_Click(sender, e);
            }
            buttonInfo_Open.Enabled = true;
        }
        /// <summary>
        /// Appends one row of the info labels to the workbook at ExcelFilePath.
        /// </summary>
        private void buttonInfo_Write_Click(object sender, EventArgs e)
        {
            buttonInfo_Write.Enabled = false;
            // An empty path falls back to ExcelName in the current working directory.
            if (ExcelFilePath == "")
            {
                ExcelFilePath = System.IO.Directory.GetCurrentDirectory() + "\\" + ExcelName;
            }

            // The order of these 15 quoted values is the column order handed to excel_open_insert.
            // Adding or moving a label here changes which column it lands in.
            string[] contain_data = new string[15] { stringToSqlString(labelInfo_ModelName.Text), stringToSqlString(labelInfo_FwVer.Text), stringToSqlString(labelInfo_SerialNo.Text)
                                                   , stringToSqlString(labelInfo_FwChkSum.Text), stringToSqlString(labelInfo_FlowOffset.Text), stringToSqlString(labelInfo_TempOffset.Text)
                                                   , stringToSqlString(labelInfo_Lower_Flow.Text), stringToSqlString(labelInfo_Upper_Flow.Text), stringToSqlString(labelInfo_Lower_Temperature.Text)
                                                    , stringToSqlString(labelInfo_Upper_Temperature.Text), stringToSqlString(labelInfo_OUT1_Voltage.Text), stringToSqlString(labelInfo_OUT1_Current.Text)
                                                    , stringToSqlString(labelInfo_OUT2_Voltage.Text), stringToSqlString(labelInfo_OUT2_Current.Text), stringToSqlString(labelInfo_Date.Text)
            };
            // The status line changes only on success. A failed insert leaves the previous status
            // and shows nothing here.
            if (excel_open_insert(ExcelFilePath, DataType, contain_data))
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Data To Excel";
                updateStatusLabel();
            }
            buttonInfo_Write.Enabled = true;
        }
        /// <summary>
        /// Remembers the clicked row for other handlers. DataGridView passes -1 for a header click,
        /// so OriginalDataIndex can be -1.
        /// </summary>
        private void OriginalDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            OriginalDataIndex = e.RowIndex;
        }
        /// <summary>
        /// Switches both totalizers at once with command 0x0B01: operation 0x23 when the button is
        /// active and 0x20 when it is not.
        /// </summary>
        private void button_totalizer_enable_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            ushort operation;
            if (button_totalizer_enable.ActiveState)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Enable Totalizer 1 and 2";
                operation = 0x23;
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Disable Totalizer 1 and 2";
                operation = 0x20;
            }

            // The status text is set before the command, so the label shows the attempted action
            // whether or not it succeeded.
            bool ok = Ctrl_Profile.ctrl.fts_factory_command(0x0B01, operation);

            updateStatusLabel();
            if (!ok)
            {
                MessageBox.Show("Switch Totalizer Counter 1 and 2 Fail.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Only after a successful command do the two single-counter buttons copy the
                // combined button's state. On failure they keep their previous state.
                button_total1_enable.ActiveState = button_total2_enable.ActiveState = button_totalizer_enable.ActiveState;
            }

            updateStatusLabel();
        }
        /// <summary>
        /// Switches totalizer 1 alone with command 0x0B01: 0x01 when active and 0x00 when not.
        /// </summary>
        private void button_total1_enable_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            ushort operation;
            if (button_total1_enable.ActiveState)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Enable Totalizer1";
                operation = 0x01;
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Disable Totalizer1";
                operation = 0x00;
            }

            bool ok = Ctrl_Profile.ctrl.fts_factory_command(0x0B01, operation);

            updateStatusLabel();
            if (!ok)
            {
                MessageBox.Show("Switch Totalizer1 Counter Fail.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            updateStatusLabel();
            // The combined button is recomputed whether or not the command succeeded. It shows
            // active when either single counter button is active.
            button_totalizer_enable.ActiveState = button_total1_enable.ActiveState || button_total2_enable.ActiveState;
        }

        /// <summary>
        /// Same as the totalizer 1 handler, but with operations 0x11 and 0x10.
        /// </summary>
        private void button_total2_enable_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            ushort operation;
            if (button_total2_enable.ActiveState)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Enable Totalizer2";
                operation = 0x11;
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Disable Totalizer2";
                operation = 0x10;
            }

            bool ok = Ctrl_Profile.ctrl.fts_factory_command(0x0B01, operation);

            updateStatusLabel();
            if (!ok)
            {
                MessageBox.Show("Switch Totalizer2 Counter Fail.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            updateStatusLabel();
            button_totalizer_enable.ActiveState = button_total1_enable.ActiveState || button_total2_enable.ActiveState;
        }

        /// <summary>
        /// The button has two states. At StateIndex 0 it sets counter 1 to a user-entered value
        /// through calib_totalizer_counter. Otherwise it zeroes the counter after a confirmation.
        /// </summary>
        private void button_total1_reset_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            // The prompt fields are filled in before calib_totalizer_counter is called.
            // calInputQuantity[1] is set empty so only the first input is asked for.
            if (button_total1_reset.StateIndex == 0)
            {
                Ctrl_Profile.ctrl.calInputTitle = "Set totalizer1";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input value of counter";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = textBox_total1_accumulation_unit1.Text;
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                Ctrl_Profile.ctrl.calib_totalizer_counter(this, 0x0480);
                // Displays whatever calib_totalizer_counter left in calInputValue[0], rounded to a
                // whole number by "F0". This line runs even if that call did not write.
                textBox_total1_accumulation_flow1.Text = Ctrl_Profile.ctrl.calInputValue[0].ToString("F0");
            }
            else
            {
                // Button2 (No) is the default, so pressing Enter cancels the reset. Answering No
                // also skips the status update at the end.
                DialogResult confirm = MessageBox.Show("Reset Totalizer1 Counter, Continue?", "User Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (confirm == DialogResult.No)
                {
                    return;
                }

                // The counter is 32 bits, so it spans the two registers from 0x0480. The totalizer
                // register block is: 0x0480 counter 1, 0x0482 counter 2, 0x0488 and 0x048A scaling
                // factors, and 0x0490 and 0x0494 user unit strings.
                bool reset_ok = Modbus_Poll.modbus.WriteSingleInt32(Ctrl_Profile.ctrl.unitTargetStationID, 0x0480, 0);
                if (reset_ok)
                {
                    textBox_total1_accumulation_flow1.Text = "0";
                    Ctrl_Profile.ctrl.ctrlStatus = "Reset Totalizer1 Counter Done";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Reset Totalizer1 Counter Fail";
                }
            }
            updateStatusLabel();
        }
        /// <summary>
        /// Mirrors the totalizer 1 handler for counter 2 at 0x0482, using the unit2 text box for
        /// the prompt unit and the result.
        /// </summary>
        private void button_total2_reset_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }
            if (button_total2_reset.StateIndex == 0)
            {
                Ctrl_Profile.ctrl.calInputTitle = "Set totalizer2";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input value of counter";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = textBox_total1_accumulation_unit2.Text;
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                Ctrl_Profile.ctrl.calib_totalizer_counter(this, 0x0482);
                textBox_total1_accumulation_flow2.Text = Ctrl_Profile.ctrl.calInputValue[0].ToString("F0");
            }
            else
            {
                DialogResult confirm = MessageBox.Show("Reset Totalizer2 Counter, Continue?", "User Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (confirm == DialogResult.No)
                {
                    return;
                }

                bool reset_ok = Modbus_Poll.modbus.WriteSingleInt32(Ctrl_Profile.ctrl.unitTargetStationID, 0x0482, 0);
                if (reset_ok)
                {
                    textBox_total1_accumulation_flow2.Text = "0";
                    Ctrl_Profile.ctrl.ctrlStatus = "Reset Totalizer2 Counter Done";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Reset Totalizer2 Counter Fail";
                }
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Writes the user scaling factor for totalizer 1 as a float at 0x0488. Its text box and
        /// button are only visible when the user unit (index 8) is selected.
        /// </summary>
        private void button_total1_scaling_factor1_set_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            float scaling_factor;
            // float.TryParse uses the current culture, so the decimal separator follows the
            // machine's regional settings. Unparseable text is rejected before anything is sent.
            if (!float.TryParse(textBox_total1_scaling_factor1.Text, out scaling_factor))
            {
                MessageBox.Show("The scaling factor1 is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Success is silent here and the status line is not updated. Only a failed write shows
            // a message.
            if (!Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x0488, scaling_factor))
            {
                MessageBox.Show("Write scaling factor1 failed", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same as the factor 1 handler, writing totalizer 2's factor to 0x048A.
        /// </summary>
        private void button_total1_scaling_factor2_set_Click(object sender, EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            float scaling_factor;
            if (!float.TryParse(textBox_total1_scaling_factor2.Text, out scaling_factor))
            {
                MessageBox.Show("The scaling factor2 is invalid", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x048A, scaling_factor))
            {
                MessageBox.Show("Write scaling factor2 failed", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Index 8 is the user-defined unit: the text box then shows TotalizerUnitUser[0] and the
        /// scaling factor controls appear. Any other index takes its text from TotalizerUnitLabel.
        /// </summary>
        private void comboBox_totalizer_factor1_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool user_flag;
            if (comboBox_totalizer_factor1.SelectedIndex == 8)
            {
                user_flag = true;
                textBox_total1_accumulation_unit1.Text = TotalizerUnitUser[0];
            }
            else
            {
                user_flag = false;
                textBox_total1_accumulation_unit1.Text = TotalizerUnitLabel[comboBox_totalizer_factor1.SelectedIndex];
            }

            // mainTabControl_unit1_flag is a one-shot guard. When it is set, this change only
            // updates the display, is not sent to the device, and clears the flag so the next
            // change is sent.
            if (mainTabControl_unit1_flag)
            {
                mainTabControl_unit1_flag = false;
            }
            else
            {
                // Totalizer 1's unit is sent to command 0x0B02 as the bare combo index, so index 3
                // sends 0x03. The result of the command is not checked.
                ushort operation = (ushort)comboBox_totalizer_factor1.SelectedIndex; //total 1 unit
                Ctrl_Profile.ctrl.fts_factory_command(0x0B02, operation);
            }

            textBox_total1_scaling_factor1.Visible = user_flag;
            button_total1_scaling_factor1_set.Visible = user_flag;
        }

        private void comboBox_totalizer_factor2_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool user_flag;
            if (comboBox_totalizer_factor2.SelectedIndex == 8)
            {
                user_flag = true;
                textBox_total1_accumulation_unit2.Text = TotalizerUnitUser[1];
            }
            else
            {
                user_flag = false;
                textBox_total1_accumulation_unit2.Text = TotalizerUnitLabel[comboBox_totalizer_factor2.SelectedIndex];
            }

            if (mainTabControl_unit2_flag)
            {
                mainTabControl_unit2_flag = false;
            }
            else
            {
                // Totalizer 2's unit uses the same command with 0x40 ORed onto the index, so index
                // 3 sends 0x43. This keeps it apart from totalizer 1's values.
                var operation = (ushort)(comboBox_totalizer_factor2.SelectedIndex | 0x40); // totalizer 2 unit
                Ctrl_Profile.ctrl.fts_factory_command(0x0B02, operation);
            }

            textBox_total1_scaling_factor2.Visible = user_flag;
            button_total1_scaling_factor2_set.Visible = user_flag;
        }

        /// <summary>
        /// Edits the user unit string for totalizer 1. It does nothing unless connected and the
        /// user unit (index 8) is selected.
        /// </summary>
        private void textBox_total1_accumulation_unit1_DoubleClick(object sender, EventArgs e)
        {

            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            if (comboBox_totalizer_factor1.SelectedIndex != 8)
            {
                return;
            }
            // The current text seeds the dialog through the shared calInputString, and
            // FormInputUnit's result comes back through that same field and calCancel.
            Ctrl_Profile.ctrl.calInputString = textBox_total1_accumulation_unit1.Text;
            FormInputUnit unit_input_form = new FormInputUnit();
            unit_input_form.ShowDialog(this);
            // Cancelling leaves both the device and the text box unchanged.
            if (Ctrl_Profile.ctrl.calCancel)
            {
                return;
            }

            // The string is written to registers from 0x0490 by string_to_reg. The text box is
            // only updated when that write reports success, so it never shows a unit the device
            // did not accept.
            if (!Ctrl_Profile.ctrl.string_to_reg(Ctrl_Profile.ctrl.calInputString, 0x0490))
            {
                return;
            }
            textBox_total1_accumulation_unit1.Text = Ctrl_Profile.ctrl.calInputString;
        }
        /// <summary>
        /// Mirrors the unit1 editor for totalizer 2, writing its string from 0x0494.
        /// </summary>
        private void textBox_total1_accumulation_unit2_DoubleClick(object sender, EventArgs e)
        {

            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            if (comboBox_totalizer_factor2.SelectedIndex != 8)
            {
                return;
            }

            Ctrl_Profile.ctrl.calInputString = textBox_total1_accumulation_unit2.Text;
            FormInputUnit unit_input_form = new FormInputUnit();
            unit_input_form.ShowDialog(this);
            if (Ctrl_Profile.ctrl.calCancel)
            {
                return;
            }

            if (!Ctrl_Profile.ctrl.string_to_reg(Ctrl_Profile.ctrl.calInputString, 0x0494))
            {
                return;
            }
            textBox_total1_accumulation_unit2.Text = Ctrl_Profile.ctrl.calInputString;
        }

        /// <summary>
        /// Each double-click moves to the next instantaneous rate unit and wraps to 0. For example,
        /// with four labels index 3 becomes 4 % 4 = 0.
        /// </summary>
        private void textBox_total1_volume_unit_DoubleClick(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.totalizerCurrentRateIndex += 1;
            // The wrap uses totalizer_instant_unit_labels.Length, so the factors and items arrays
            // must have at least as many entries.
            Ctrl_Profile.ctrl.totalizerCurrentRateIndex = (ushort)(Ctrl_Profile.ctrl.totalizerCurrentRateIndex % totalizer_instant_unit_labels.Length);
            totalizer_instant_unit_factor = totalizer_instant_unit_factors[Ctrl_Profile.ctrl.totalizerCurrentRateIndex];
            // The shown rate is recomputed from the stored base rate times the new factor, not
            // from the previously shown value.
            textBox_total1_volume_rate.Text = (totalizer_instant_volume_rate * totalizer_instant_unit_factor).ToString();
            textBox_total1_volume_label.Text = totalizer_instant_unit_items[Ctrl_Profile.ctrl.totalizerCurrentRateIndex];
            textBox_total1_volume_unit.Text = totalizer_instant_unit_labels[Ctrl_Profile.ctrl.totalizerCurrentRateIndex];
        }
        /// <summary>
        /// Applies a unit index to the factor and the two captions without touching the rate text.
        /// The index is used directly, so it must be a valid position in all three arrays.
        /// </summary>
        private void textBox_total1_volume_unit_init(int index)
        {
            totalizer_instant_unit_factor = totalizer_instant_unit_factors[index];
            textBox_total1_volume_label.Text = totalizer_instant_unit_items[index];
            textBox_total1_volume_unit.Text = totalizer_instant_unit_labels[index];
        }
        /// <summary>
        /// Selected_id 100 re-enables every output control and sets each point index to 100. -1
        /// disables them. Any other value selects a channel and sends its next DAC point, or the
        /// pulse output when factoryCalibPulseOutput is set.
        /// </summary>
        private void FactoryDacButtonControl(int selected_id)
        {
            textBoxAnalogOutput.Clear();
            textBoxAnalogOutput.Focus();

            // The point indexes become 100 here. The next ++ makes 101, which is at least
            // factoryCalibDacPointCount in any case where the count is below 101, so the wrap
            // sends it back to 0.
            if (selected_id == 100)
            {
                buttonCh1Volt.Enabled = true;
                buttonCh1Curr.Enabled = true;
                buttonCh2Volt.Enabled = true;
                buttonCh2Curr.Enabled = true;
                buttonCh3Pulse.Enabled = true;
                textBoxAnalogOutput.Enabled = true;
                ChOutputPointIdx[0] = 100;
                ChOutputPointIdx[1] = 100;
                ChOutputPointIdx[2] = 100;
                ChOutputPointIdx[3] = 100;
                return;
            }

            // All captions go back to black before one is marked red, so only the active output is
            // highlighted.
            buttonCh1Volt.ForeColor = Color.Black;
            buttonCh1Curr.ForeColor = Color.Black;
            buttonCh2Volt.ForeColor = Color.Black;
            buttonCh2Curr.ForeColor = Color.Black;
            buttonCh3Pulse.ForeColor = Color.Black;

            // In pulse mode selected_id only matters as -1 versus anything else. No channel index
            // or point stepping is used.
            if (Ctrl_Profile.ctrl.factoryCalibPulseOutput)
            {
                // The calibration point button stays visible in pulse mode only when
                // unitEnableOutput1 is set.
                if (selected_id == -1)
                {
                    buttonCh1Volt.Enabled = false;
                    buttonCh1Curr.Enabled = false;
                    buttonCh2Volt.Enabled = false;
                    buttonCh2Curr.Enabled = false;
                    buttonCh3Pulse.Enabled = false;
                    textBoxAnalogOutput.Enabled = false;
                    buttonAnalogOutputCalibPoint.Visible = Ctrl_Profile.ctrl.unitEnableOutput1;
                    return;
                }
                else
                {
                    labelAnalogOutput.Text = "PLEASE INPUT PULSE FREQ =";
                    labelAnalogOutputUnit.Text = "Hz";
                    buttonCh3Pulse.ForeColor = Color.Red;
                    buttonAnalogOutputCalibPoint.Visible = false;

                    // Requests the pulse output with operation 100 on command 0x0110. The status
                    // text ties that value to 100 Hz.
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0110, 100))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Set Output 100Hz Pulse Successful";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Set Output Failed";
                    }
                }
            }
            else
            {
                // ChOutputChannelIdx records the selection before the switch, including -1.
                ChOutputChannelIdx = selected_id;
                switch (selected_id)
                {
                    case 0:
                        labelAnalogOutput.Text = "PLEASE INPUT CH1 VOLTAGE =";
                        labelAnalogOutputUnit.Text = "V";
                        buttonCh1Volt.ForeColor = Color.Red;
                        break;

                    case 1:
                        labelAnalogOutput.Text = "PLEASE INPUT CH1 CURRENT =";
                        labelAnalogOutputUnit.Text = "mA";
                        buttonCh1Curr.ForeColor = Color.Red;
                        break;
                    case 2:
                        labelAnalogOutput.Text = "PLEASE INPUT CH2 VOLTAGE =";
                        labelAnalogOutputUnit.Text = "V";
                        buttonCh2Volt.ForeColor = Color.Red;
                        break;
                    case 3:
                        labelAnalogOutput.Text = "PLEASE INPUT CH2 CURRENT =";
                        labelAnalogOutputUnit.Text = "mA";
                        buttonCh2Curr.ForeColor = Color.Red;
                        break;
                    // -1 returns before ChOutputPointIdx is indexed, which would otherwise be out
                    // of range.
                    case -1:
                        buttonCh1Volt.Enabled = false;
                        buttonCh1Curr.Enabled = false;
                        buttonCh2Volt.Enabled = false;
                        buttonCh2Curr.Enabled = false;
                        buttonCh3Pulse.Enabled = false;
                        textBoxAnalogOutput.Enabled = false;
                        return;
                }

                // The channel buttons set their point index to factoryCalibDacPointCount before
                // calling here. The ++ then always reaches at least the count and wraps to 0, so a
                // channel click starts at point 0. For example, with a count of 3: 3 becomes 4,
                // which is at least 3, so the index resets to 0.
                buttonAnalogOutputCalibPoint.Visible = true;
                ChOutputPointIdx[selected_id]++;
                if (ChOutputPointIdx[selected_id] >= Ctrl_Profile.ctrl.factoryCalibDacPointCount)
                {
                    ChOutputPointIdx[selected_id] = 0;
                }

                // The DAC code for the chosen point is looked up through the CalibIdx2Channel and
                // CalibIdx2Type tables, then sent to the device. The status line shows the code so
                // the operator can see which point is being output.
                ChOutputChannelDAC = Ctrl_Profile.ctrl.ths_dac_calib_get_dac(CalibIdx2Channel[selected_id], CalibIdx2Type[selected_id], ChOutputPointIdx[selected_id]);
                if (Ctrl_Profile.ctrl.ths_dac_calib_set_dac(CalibIdx2Channel[selected_id], CalibIdx2Type[selected_id], ChOutputChannelDAC))
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Output (DAC=" + ChOutputChannelDAC.ToString() + ") Successful";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Output Failed";
                }
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Fills OriginalDataGrid from the base calibration block at 0x00E8 and, when
        /// factoryCalibDataEx is set, the extended block at 0x0114. Positions are kept, so empty
        /// pairs show as blank rows instead of being skipped.
        /// </summary>
        private void ReadInfoOriginalData()
        {
            ushort[] reg_val_ushort = new ushort[22];
            ushort[] reg_val_ushort2 = new ushort[42];
            int valid_number = 0;
            int count = 0;
            int valid_len = 0;
            bool read_ok;
            bool read_ok2;

            groupBox6.Text = "Calib Flow";

            // In each block the first half holds flow words and the second half, starting at
            // OriginalDataGroup or OriginalDataGroup2, holds the matching temperature words.
            read_ok = Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x00E8, 22, ref reg_val_ushort);
            read_ok2 = false;
            if (Ctrl_Profile.ctrl.factoryCalibDataEx)
            {
                read_ok2 = Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0114, 42, ref reg_val_ushort2);
            }

            if (read_ok)
            {
                valid_number = 0;
                // First pass: a pair counts as empty when both words are 0xF0F0 or both are 0.
                // valid_number ends as the 1-based position of the last non-empty pair. For
                // example, if pairs 1 to 3 hold data, valid_number is 3.
                for (count = 0; count < OriginalDataGroup; count++)
                {
                    valid_len++;
                    if (reg_val_ushort[count] == 0xF0F0 && reg_val_ushort[count + OriginalDataGroup] == 0xF0F0)
                    {
                        continue;
                    }
                    if (reg_val_ushort[count] == 0 && reg_val_ushort[count + OriginalDataGroup] == 0)
                    {
                        continue;
                    }
                    valid_number = valid_len;
                }
            }
            if (read_ok2)
            {
                // The extended block's positions follow the base block's, read or not.
                valid_len = OriginalDataGroup;
                for (count = 0; count < OriginalDataGroup2; count++)
                {
                    valid_len++;
                    if (reg_val_ushort2[count] == 0xF0F0 && reg_val_ushort2[count + OriginalDataGroup2] == 0xF0F0)
                    {
                        continue;
                    }
                    if (reg_val_ushort2[count] == 0 && reg_val_ushort2[count + OriginalDataGroup2] == 0)
                    {
                        continue;
                    }
                    valid_number = valid_len;
                }
            }
            // The table is always requested with at least OriginalDataGroup rows, which is the
            // number of base positions the second pass writes.
            if (valid_number < OriginalDataGroup)
            {
                valid_number = OriginalDataGroup;
            }
            InitInformationTable(valid_number);

            // Second pass: empty pairs become blank cells and others are scaled. Flow 1250 shows
            // as "1.250" and temperature 2500 as "25.00".
            if (read_ok)
            {
                valid_len = 0;
                for (count = 0; count < OriginalDataGroup; count++)
                {
                    valid_len++;
                    if (reg_val_ushort[count] == 0xF0F0 && reg_val_ushort[count + OriginalDataGroup] == 0xF0F0)
                    {
                        OriginalDataGrid.Rows[count].Cells[0].Value = string.Empty;
                        OriginalDataGrid.Rows[count].Cells[1].Value = string.Empty;
                        continue;
                    }
                    if (reg_val_ushort[count] == 0 && reg_val_ushort[count + OriginalDataGroup] == 0)
                    {
                        OriginalDataGrid.Rows[count].Cells[0].Value = string.Empty;
                        OriginalDataGrid.Rows[count].Cells[1].Value = string.Empty;
                        continue;
                    }

                    OriginalDataGrid.Rows[count].Cells[0].Value = (reg_val_ushort[count] / 1000.0f).ToString("F3");
                    OriginalDataGrid.Rows[count].Cells[1].Value = (reg_val_ushort[count + OriginalDataGroup] / 100.0f).ToString("F2");
                }
            }
            // Extended pairs continue after the base rows, starting at row OriginalDataGroup.
            if (read_ok2)
            {
                valid_len = OriginalDataGroup;
                int row = OriginalDataGroup;
                for (int index = 0; index < OriginalDataGroup2; index++, row++)
                {
                    valid_len++;
                    if (reg_val_ushort2[index] == 0xF0F0 && reg_val_ushort2[index + OriginalDataGroup2] == 0xF0F0)
                    {
                        // Empty extended pairs are only blanked before the last non-empty
                        // position, so trailing empty pairs write no row.
                        if (valid_len < valid_number)
                        {
                            OriginalDataGrid.Rows[row].Cells[0].Value = string.Empty;
                            OriginalDataGrid.Rows[row].Cells[1].Value = string.Empty;
                        }
                        continue;
                    }
                    if (reg_val_ushort2[index] == 0 && reg_val_ushort2[index + OriginalDataGroup2] == 0)
                    {
                        if (valid_len < valid_number)
                        {
                            OriginalDataGrid.Rows[row].Cells[0].Value = string.Empty;
                            OriginalDataGrid.Rows[row].Cells[1].Value = string.Empty;
                        }
                        continue;
                    }

                    OriginalDataGrid.Rows[row].Cells[0].Value = (reg_val_ushort2[index] / 1000.0f).ToString("F3");
                    OriginalDataGrid.Rows[row].Cells[1].Value = (reg_val_ushort2[index + OriginalDataGroup2] / 100.0f).ToString("F2");
                }
            }
        }
        /// <summary>
        /// Shows one stored calibration page. The page holds a temperature word, then flow words at
        /// 1..31 and their temperatures 32 words later. Unlike the unpaged read, it packs the
        /// non-empty entries into consecutive rows.
        /// </summary>
        private void ReadInfoOriginalData(int page)
        {
            // A negative page is rejected before any read, and the Modbus status is cleared so
            // only the page error shows.
            if (page < 0)
            {
                Modbus_Poll.modbus.modbusStatus = "";
                Ctrl_Profile.ctrl.ctrlStatus = "page number invalid";
                return;
            }
            // Each page is 2 * 32 + 1 = 65 words, and pages are spaced twice that apart. Page 1
            // therefore starts at 0xA0DA + 130 = 0xA15C. The sum is cast to ushort, so it wraps
            // past 0xFFFF from page 188 on.
            int group_len = 32;
            ushort rw_count = (ushort)(group_len * 2 + 1);
            ushort reg_base = (ushort)(0xA0DA + (page) * 2 * rw_count);
            ushort[] reg_val_ushort = new ushort[rw_count];

            bool read_ok = Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, reg_base, rw_count, ref reg_val_ushort);
            if (read_ok)
            {
                int count = 0;
                int valid_len = 0;
                int valid_number = 0;
                int colLen = 0;
                groupBox6.Text = "Calib Flow, Page " + (page + 1).ToString();

                // Index 0 holds the page temperature as a signed value in hundredths. The marker
                // Calib_Pages_Invalid_Temperature means the page has no temperature and shows as
                // a blank box.
                short temp = (short)reg_val_ushort[0];
                if (temp == Calib_Pages_Invalid_Temperature)
                {
                    textBox_Tcomp2_Temp.Text = "";
                }
                else
                {
                    textBox_Tcomp2_Temp.Text = (temp / 100.0f).ToString();
                }

                // Here an entry is empty when its flow word is 0, whatever its temperature, or
                // when both words are 0xF0F0. valid_number ends as the position of the last
                // non-empty entry.
                for (count = 1; count < group_len; count++)
                {
                    colLen++;
                    if (reg_val_ushort[count] == 0)
                    {
                        continue;
                    }
                    if (reg_val_ushort[count] == 0xF0F0 && reg_val_ushort[count + group_len] == 0xF0F0)
                    {
                        continue;
                    }
                    valid_number = colLen;
                }

                // At least OriginalDataGroup rows are requested, so short pages still show the
                // full minimum table.
                if (valid_number < OriginalDataGroup)
                {
                    valid_number = OriginalDataGroup;
                }

                InitInformationTable(valid_number);
                valid_len = 0;
                // Non-empty entries go to rows 0, 1, 2 and so on, skipping gaps. If positions 1
                // and 3 hold data, they land in rows 0 and 1.
                for (count = 1; count < group_len; count++)
                {
                    if (reg_val_ushort[count] == 0)
                    {
                        continue;
                    }
                    if (reg_val_ushort[count] == 0xF0F0 && reg_val_ushort[count + group_len] == 0xF0F0)
                    {
                        continue;
                    }

                    OriginalDataGrid.Rows[valid_len].Cells[0].Value = (reg_val_ushort[count] / 1000.0f).ToString("F3");
                    OriginalDataGrid.Rows[valid_len].Cells[1].Value = (reg_val_ushort[count + group_len] / 100.0f).ToString("F2");
                    valid_len++;
                }

                // Blanks the rows after the packed entries up to valid_number, clearing values
                // left by a previous page.
                while (valid_len < valid_number)
                {
                    OriginalDataGrid.Rows[valid_len].Cells[0].Value = string.Empty;
                    OriginalDataGrid.Rows[valid_len].Cells[1].Value = string.Empty;
                    valid_len++;
                }
            }
        }
        /// <summary>
        /// Builds a 65-word page image from OriginalDataGrid and writes it in one call to the same
        /// address as the paged read. An empty flow cell becomes 0, which the read treats as an
        /// empty entry.
        /// </summary>
        private void WriteInfoOriginalData(int page)
        {
            if (page < 0)
            {
                Modbus_Poll.modbus.modbusStatus = "";
                Ctrl_Profile.ctrl.ctrlStatus = "page number invalid";
                return;
            }
            int group_len = 32;
            // len_f walks the flow words from index 1 and len_t the temperature words from index
            // 33, one grid row per step.
            int len_f = 1;
            int len_t = 1 + group_len;
            int len_count = 0;

            ushort rw_count = (ushort)(group_len * 2 + 1);
            ushort reg_base = (ushort)(0xA0DA + (page) * 2 * rw_count);
            ushort[] reg_val_ushort = new ushort[rw_count];

            int count = 0;
            for (count = 0; count < OriginalDataGrid.RowCount; count++)
            {
                // Only an exact empty string counts as empty. Any other cell value goes through
                // Convert.ToSingle.
                if ((string)OriginalDataGrid.Rows[count].Cells[0].Value == "")
                {
                    reg_val_ushort[len_f] = 0;
                }
                else
                {
                    // Flow is stored in thousandths, rounded by the +5 and the truncating cast.
                    // For example, 1.2345 gives (12345 + 5) / 10 = 1235.
                    reg_val_ushort[len_f] = (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[count].Cells[0].Value) * 10000 + 5) / 10);
                    len_count++;
                }

                if ((string)OriginalDataGrid.Rows[count].Cells[1].Value == "")
                {
                    reg_val_ushort[len_t] = 0;
                }
                else
                {
                    // Temperature is stored in hundredths the same way. For example, 25.5 gives
                    // (25500 + 5) / 10 = 2550.5, which truncates to 2550.
                    reg_val_ushort[len_t] = (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[count].Cells[1].Value) * 1000 + 5) / 10);
                }
                len_f++;
                len_t++;
            }
            // Zeroes the unused positions up to 32 entries, so old page data past the grid's rows
            // is cleared by the write.
            while (count < group_len)
            {
                reg_val_ushort[len_f] = 0;
                reg_val_ushort[len_t] = 0;
                count++;
                len_f++;
                len_t++;
            }

            float value = 0;
            // A page temperature is only needed when at least one flow was entered. If
            // string_to_float rejects the text, nothing is written and the Modbus status is
            // cleared.
            if (len_count > 0)
            {
                if (!string_to_float(textBox_Tcomp2_Temp.Text, ref value, "page temperature invalid"))
                {
                    Modbus_Poll.modbus.modbusStatus = "";
                    return;
                }
                // The temperature is stored as signed hundredths reinterpreted as a word. -12.5
                // becomes -1250, which is stored as 0xFB1E. Convert.ToInt16 throws if value * 100
                // is outside the short range.
                reg_val_ushort[0] = (ushort)Convert.ToInt16(value * 100);
            }
            else
            {
                // A page with no flows gets the Calib_Pages_Invalid_Temperature marker, which the
                // paged read shows as a blank temperature box.
                short temp = Calib_Pages_Invalid_Temperature;
                reg_val_ushort[0] = (ushort)temp;
            }

            groupBox6.Text = "Calib Flow, Page " + (page + 1).ToString();

            bool write_ok = Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, reg_base, rw_count, reg_val_ushort);
            if (write_ok)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Calib Page Done";
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Calib Page Fail";
                MessageBox.Show("The Input is an invalid number.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            updateStatusLabel();
        }
        /// <summary>
        /// Returns true only when both reads succeed and the CRC computed by calc_crc16 over the 84
        /// words from 0x0114 equals the word stored at 0x0094. Any read failure or mismatch returns
        /// false.
        /// </summary>
        private bool CheckInfoOriginalData()
        {
            ushort crc_val_save = 0;
            ushort[] all_page_save = new ushort[84];
            if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0094, ref crc_val_save))
            {
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0114, 84, ref all_page_save))
                {
                    ushort crc_val_calc = calc_crc16(all_page_save);
                    if (crc_val_calc == crc_val_save)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Leaves pulse mode and sets this channel's point index to the point count, so
        /// FactoryDacButtonControl wraps it to point 0.
        /// </summary>
        private void buttonCh1Volt_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[0] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(0);
        }
        private void buttonCh1Curr_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[1] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(1);
        }
        private void buttonCh2Volt_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[2] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(2);
        }
        private void buttonCh2Curr_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[3] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(3);
        }
        /// <summary>
        /// Selects pulse mode. FactoryDacButtonControl then only checks whether the argument is -1,
        /// so ChOutputChannelMax - 1 just has to differ from -1.
        /// </summary>
        private void buttonCh3Pulse_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = true;
            FactoryDacButtonControl(ChOutputChannelMax - 1);
        }
        /// <summary>
        /// Cycles the DAC point count from 1 up to factoryCalibDacPointMax and back to 1. With a
        /// maximum of 3 it goes 1, 2, 3, 1, and the caption is singular only for 1.
        /// </summary>
        private void buttonAnalogOutputCalibPoint_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibDacPointCount++;
            if (Ctrl_Profile.ctrl.factoryCalibDacPointCount > Ctrl_Profile.ctrl.factoryCalibDacPointMax)
            {
                Ctrl_Profile.ctrl.factoryCalibDacPointCount = 1;
                buttonAnalogOutputCalibPoint.Text = "1 Point";
            }
            else
            {
                buttonAnalogOutputCalibPoint.Text = Ctrl_Profile.ctrl.factoryCalibDacPointCount.ToString() + " Points";
            }
        }
    }
}
