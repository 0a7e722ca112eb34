/*
 * This part of the form drives factory-side device settings over Modbus and a live two-series
 * chart. The flash write protection buttons send a factory command and, when it succeeds, lock the
 * UI for a countdown run by timerReboot_Tick, which re-reads device state and unlocks the UI
 * again. The temperature compensation handlers write or read device registers and report through
 * Ctrl_Profile.ctrl.ctrlStatus and updateStatusLabel. plot_add keeps a rolling chart window and
 * can average samples into a CSV log that rolls over to numbered files, and
 * plot_export_create_file writes out the current window. Small helpers turn grid cells and text
 * into numbers and append rows to an Excel sheet through OLE DB.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text;


namespace UI01
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Picks the value sent with factory command 0x0302 from the button's ActiveState. A failed
        /// command forces the button inactive, and a successful one starts the restart countdown.
        /// In every case the mirror button on the user tab is synced, and the write controls stay
        /// enabled only while the protection label is hidden.
        /// </summary>
        private void button_Flash_Write_Protection_Click(object sender, EventArgs e)
        {
            if (Modbus_Poll.modbus.IsOpen())
            {
                bool reset_ok = false;

                if (button_Flash_Write_Protection.ActiveState)
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0x8485)) {
                        reset_ok = true;
                    } else {
                        // A failure clears the button whichever state was asked for, so the label
                        // below hides and the write controls come back.
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                }
                else
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0xDBCA)) {
                        reset_ok = true;
                    } else {
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                }

                label_Flash_Write_Protection.Visible = button_Flash_Write_Protection.ActiveState;

                if (reset_ok) {
                    // Title without the trailing "*" that timerReboot_Tick adds when the countdown
                    // ends.
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString();
                    timerDisplay.Stop();
                    label_Restart_Counter.Visible = true;
                    // Tabs and menu stay locked until timerReboot_Tick reaches zero, and
                    // timerDisplay is stopped for the same span.
                    tabControlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    // Calling the tick handler directly shows the first text at once. 5 becomes 4
                    // ("4 seconds"), later ticks give 3, 2 and 1 ("1 second"), and at 0 the UI is
                    // restored, about four seconds after the click.
                    _restart_timer = 5;
                    timerReboot.Interval = 1000;
                    timerReboot_Tick(null, null);
                    timerReboot.Start();
                }
            }
            else
            {
                // With the port closed, nothing is sent and the button and label are both forced
                // off.
                label_Flash_Write_Protection.Visible = button_Flash_Write_Protection.ActiveState = false;
            }

            button_Flash_Write_Protection_User.ActiveState = button_Flash_Write_Protection.ActiveState;
            // The argument is the reverse of the label: a visible protection label means the write
            // controls are disabled.
            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
        }

        /// <summary>
        /// Same flow as button_Flash_Write_Protection_Click, started from the user-tab button, with
        /// its result copied back onto button_Flash_Write_Protection.
        /// </summary>
        private void button_Flash_Write_Protection_User_Click(object sender, EventArgs e)
        {
            if (Modbus_Poll.modbus.IsOpen())
            {
                bool reset_ok = false;

                if (button_Flash_Write_Protection_User.ActiveState)
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0x8485)) {
                        reset_ok = true;
                    } else {
                        button_Flash_Write_Protection_User.ActiveState = false;
                    }
                }
                else
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0xDBCA)) {
                        reset_ok = true;
                    } else {
                        button_Flash_Write_Protection_User.ActiveState = false;
                    }
                }

                label_Flash_Write_Protection.Visible = button_Flash_Write_Protection_User.ActiveState;

                if (reset_ok) {
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString();
                    timerDisplay.Stop();
                    label_Restart_Counter.Visible = true;
                    tabControlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    _restart_timer = 5;
                    timerReboot.Interval = 1000;
                    timerReboot_Tick(null, null);
                    timerReboot.Start();
                }
            }
            else
            {
                label_Flash_Write_Protection.Visible = button_Flash_Write_Protection_User.ActiveState = false;
            }

            button_Flash_Write_Protection.ActiveState = button_Flash_Write_Protection_User.ActiveState;
            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
        }

        /// <summary>
        /// Despite the name, true enables the controls and false disables them. The interpolation
        /// grid is set read-only instead of disabled.
        /// </summary>
        private void factory_ui_write_buttons_disable(bool enable)
        {
            comboBoxOutUnit1.Enabled = enable;
            comboBoxOutUnit2.Enabled = enable;

            groupBoxOut1.Enabled = enable;
            groupBoxOut2.Enabled = enable;
            groupBoxMisc.Enabled = enable;
            groupBoxModbusProtocol.Enabled = enable;
            groupBoxOffsetAdj.Enabled = enable;
            groupBoxProcess.Enabled = enable;
            groupBoxInterpolSetting.Enabled = enable;
            groupBoxInterpolTable.Enabled = enable;
            groupBoxFatCalibAnalog.Enabled = enable;
            groupBoxFatCalibTemp.Enabled = enable;
            OriginalDataGrid.ReadOnly = !enable;
            groupBoxTotaliser.Enabled = enable;
            comboBoxOutDecp1.Enabled = enable;
            comboBoxOutDecp2.Enabled = enable;

            // Expansion SPAN mode
            if (Ctrl_Profile.ctrl.unitExpansionSpanEnable) {
                // With expansion span on, the manufacturing mode buttons stay usable even while
                // writes are otherwise blocked.
                buttonMNF_Done.Enabled = true;
                buttonSET_MNF_Mode.Enabled = true;
            } else {
                buttonMNF_Done.Enabled = enable;
                buttonSET_MNF_Mode.Enabled = enable;
            }

            buttonAll_Backup.Enabled = enable;
            buttonAll_Recall.Enabled = enable;

            button_Write_Data.Enabled = enable;
            button_Re_Operation.Enabled = enable;

            button_Tcomp_Enable.Enabled = enable;

            groupBoxFatTempComp.Enabled = enable;
            groupBoxFatTempComp2.Enabled = enable;
        }
        private void button_P_Parameters_Enable_Click(object sender, EventArgs e)
        {
        }

        private void button_Curr2Volt_Enable_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs a factory unlock first; if that fails, the status is set and the handler returns.
        /// StateIndex 0 sends a plain zero reset, and StateIndex 1 asks the user for a base
        /// temperature and sends it in hundredths of a degree. Any other StateIndex only refreshes
        /// the status label.
        /// </summary>
        private void button_Tcomp_Zero_Click(object sender, EventArgs e)
        {
            if (Modbus_Poll.modbus.IsOpen())
            {
                if (!Ctrl_Profile.ctrl.fts_factory_unlock()) {
                    Ctrl_Profile.ctrl.ctrlStatus = "Can Not Unlock, Reset Break";
                    updateStatusLabel();
                    return;
                }
                if (button_Tcomp_Zero.StateIndex == 0)
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0408, 0x0010))
                        Ctrl_Profile.ctrl.ctrlStatus = "Compensation Zero Reset";
                    else
                        Ctrl_Profile.ctrl.ctrlStatus = "Compensation Zero Reset Fail";
                }
                else if (button_Tcomp_Zero.StateIndex == 1)
                {
                    // FormInput gets its prompts through these shared fields, and the result is
                    // read back from calCancel and calInputValue after the modal dialog closes.
                    Ctrl_Profile.ctrl.calInputTitle = "Manual Set Compensation Zero";
                    Ctrl_Profile.ctrl.calInputQuantity[0] = "Please Input Compensation Base Tempperature";
                    Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "℃";
                    Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                    Ctrl_Profile.ctrl.calInputQuantityUnit[1] = "";

                    UI01.Calib.FormInput form_input = new UI01.Calib.FormInput();
                    form_input.ShowDialog();

                    if (!Ctrl_Profile.ctrl.calCancel)
                    {
                        // Scales to hundredths, so 25.37 ℃ becomes 2537. Convert.ToInt16 rounds to
                        // the nearest integer and throws OverflowException for values outside the
                        // short range, roughly ±327.67 ℃.
                        short temp_hundredths = Convert.ToInt16(Ctrl_Profile.ctrl.calInputValue[0] * 100);

                        if (Ctrl_Profile.ctrl.fts_factory_command(1033, temp_hundredths))
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset Compensation ℃ OK";
                        else
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset Compensation ℃ FAIL";
                    }
                }

                updateStatusLabel();
            }
        }

        /// <summary>
        /// Sends command 1032 with value 1 when the button is active and 0 when not, and clears the
        /// button on failure. The button is then set from bit 0x0800 of register 160, so it shows
        /// the device's state instead of the click.
        /// </summary>
        private void button_Tcomp_Enable_Click(object sender, EventArgs e)
        {
            if (Modbus_Poll.modbus.IsOpen())
            {
                if (button_Tcomp_Enable.ActiveState)
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(1032, 0x01))
                        Ctrl_Profile.ctrl.ctrlStatus = "Enable Compensation OK";
                    else {
                        Ctrl_Profile.ctrl.ctrlStatus = "Enable Compensation FAIL";
                        button_Tcomp_Enable.ActiveState = false;
                    }
                }
                else
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(1032, 0x00))
                        Ctrl_Profile.ctrl.ctrlStatus = "Disable Compensation OK";
                    else {
                        Ctrl_Profile.ctrl.ctrlStatus = "Disable Compensation FAIL";
                        button_Tcomp_Enable.ActiveState = false;
                    }
                }
                updateStatusLabel();

                ushort[] buff = new ushort[1];
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, 1, ref buff)) {
                    // For example, a register value of 0x0A00 masked with 0x0800 is nonzero, so
                    // the button shows active. A failed read shows it inactive.
                    button_Tcomp_Enable.ActiveState = 0 != (buff[0] & 0x0800);
                }
                else {
                    button_Tcomp_Enable.ActiveState = false;
                }

                if (button_Tcomp_Enable.ActiveState) {
                    // The offset notice appears only while compensation is on and the flow offset
                    // is more than 0.01 in size. An offset of -0.02 shows it and 0.005 hides it.
                    if (Math.Abs(factory_flow_offset) > 0.01)
                        label_FlowOffset_Notice.Visible = true;
                    else
                        label_FlowOffset_Notice.Visible = false;
                }
                else {
                    label_FlowOffset_Notice.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs once per second while the countdown is active and on the first call from the
        /// protection handlers. The singular or plural text is shown for 4 down to 1, and at 0 or
        /// below the UI is restored.
        /// </summary>
        private void timerReboot_Tick(object sender, EventArgs e)
        {
            _restart_timer--;
            if (_restart_timer > 1)
            {
                label_Restart_Counter.Text = "UI restart in " + _restart_timer.ToString() + " seconds";
            }
            else if (_restart_timer == 1)
            {
                label_Restart_Counter.Text = "UI restart in " + _restart_timer.ToString() + " second";
            }
            else
            {
                ushort reg_buf = 0x0000;
                // The unlock result is not checked before the register read below.
                Ctrl_Profile.ctrl.fts_factory_unlock();

                // The manufacturing mode buttons are swapped only when the totalizer output is
                // enabled and register 158 reads back. Bit 0 set shows MNF_Done, and clear shows
                // SET_MNF_Mode. Otherwise their visibility is left unchanged.
                if (Ctrl_Profile.ctrl.unitOutputTotalizer == true &&
                    Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, ref reg_buf))
                {
                    if ((reg_buf & 0x0001) == 1) {
                        buttonSET_MNF_Mode.Visible = false;
                        buttonMNF_Done.Visible = true;
                    }
                    else {
                        buttonSET_MNF_Mode.Visible = true;
                        buttonMNF_Done.Visible = false;
                    }
                }

                label_Restart_Counter.Text = "";
                label_Restart_Counter.Visible = false;
                timerReboot.Stop();
                menuStrip1.Enabled = true;
                tabControlMain.Enabled = true;
                timerDisplay.Start();
                // The trailing "*" sets this title apart from the one written when protection was
                // changed.
                this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() +
                            "*";
            }

        }

        /// <summary>
        /// Writes four register blocks in a fixed order, and the first failure stops the chain with
        /// a status naming that stage. If the unlock fails nothing is written and the status is
        /// left as it was. The data table is re-read and the status label refreshed either way.
        /// </summary>
        private void buttonResetCalib_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {

                ushort[] buff = new ushort[22];
                for (int i = 0; i < buff.Length; i++)
                {
                    buff[i] = 0xF0F0;
                }
                if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x00E8, 22, buff))
                {
                    // The same 22-element buffer is reused. Only its first four words are set to
                    // 0xFFFF, and the count argument passed with it is 4.
                    for (int i = 0; i < 4; i++)
                    {
                        buff[i] = 0xFFFF;
                    }
                    if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0086, 4, buff))
                    {
                        if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x008e, 4, buff))
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                // Only the first two words are zeroed for the two-register write
                                // that follows.
                                buff[i] = 0x0000;
                            }
                            if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x027c, 2, buff))
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Calib Data OK";
                                // On full success, the SET_MNF_Mode click handler also runs, but
                                // only if that button is enabled.
                                if (buttonSET_MNF_Mode.Enabled == true)
                                {
                                    buttonSET_MNF_Mode_Click(null, null);
                                }
                            }
                            else
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Calib Date FAIL";
                            }
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset CTA Voltage FAIL";
                        }
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Reset Temperature Data FAIL";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Reset Flow Data FAIL";
                }
            }

            // Runs whatever the outcome, so the grid shows what is now on the device.
            ReadInfoOriginalData();
            updateStatusLabel();
        }

        /// <summary>
        /// Parses K with float.TryParse using the current culture, then writes it to 0x01D2. C2 is
        /// parsed and written to 0x01DA only after the K write succeeds, and the success status is
        /// set only when both writes go through. A C2 parse or write failure leaves the status as
        /// it was with no message, and the unlock result is not checked.
        /// </summary>
        private void button_Tcomp_K_write_Click(object sender, EventArgs e)
        {
            if (!Ctrl_Profile.ctrl.portOpen) {
                return;
            }
            float val;
            if (float.TryParse(textBox_Tcomp_K.Text, out val))
            {
                Ctrl_Profile.ctrl.fts_factory_unlock();
                if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x01D2, val))
                {
                    if (float.TryParse(textBox_Tcomp_C2.Text, out val))
                    {
                        if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x01DA, val))
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write compensation K successful";
                        }
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write compensation K fail";
                }
            }
            else
            {
                MessageBox.Show("The Input is an invalid number.", "Invalid Input", 
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            updateStatusLabel();
        }

        /// <summary>
        /// Reads K from 0x01D2 into its textbox first, then C2 from 0x01DA. If the second read
        /// fails, K stays updated, and the status and message are not set.
        /// </summary>
        private void button_Tcomp_K_read_Click(object sender, EventArgs e)
        {
            if (!Ctrl_Profile.ctrl.portOpen) {
                return;
            }

            float val = 0.0f;
            if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x01D2, ref val))
            {
                textBox_Tcomp_K.Text = val.ToString();
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x01DA, ref val))
                {
                    textBox_Tcomp_C2.Text = val.ToString();
                    Ctrl_Profile.ctrl.ctrlStatus = "Read compensation C successful";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read compensation C fail";
                MessageBox.Show("Read compensation C fail", "Modbus Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            updateStatusLabel();
        }

        private void button_Tcomp_Span_Enable_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// StateIndex 0 writes the page picked in the combo box through WriteInfoOriginalData. Any
        /// other state resets the grid to OriginalDataGroup rows and blanks the first two cells of
        /// each row.
        /// </summary>
        private void button_Tcomp2_W_Click(object sender, EventArgs e)
        {
            if (Modbus_Poll.modbus.IsOpen())
            {
                int page = comboBox_Tcomp2_Page.SelectedIndex;
                if (button_Tcomp2_W.StateIndex == 0)
                {
                    WriteInfoOriginalData(page);
                }
                else
                {
                    textBox_Tcomp2_Temp.Text = "";
                    InitInformationTable(OriginalDataGroup);
                    // Assumes InitInformationTable leaves at least OriginalDataGroup rows, because
                    // each index is used directly.
                    for (int i = 0; i < OriginalDataGroup; i++)
                    {
                        OriginalDataGrid.Rows[i].Cells[0].Value = "";
                        OriginalDataGrid.Rows[i].Cells[1].Value = "";
                    }
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "COM Port Not Open";
            }
            updateStatusLabel();
        }

        private void button_Tcomp2_R_Click(object sender, EventArgs e)
        {
            // There is no port check here, unlike the write handler. ReadInfoOriginalData is left
            // to deal with a closed port.
            int page = comboBox_Tcomp2_Page.SelectedIndex;
            ReadInfoOriginalData(page);
            updateStatusLabel();
        }

        /// <summary>
        /// A double-click on the header of the last row adds one row, but only while the grid is
        /// editable. Other rows do nothing.
        /// </summary>
        private void OriginalDataGrid_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (OriginalDataGrid.ReadOnly)
            {
                return;
            }

            int row_id = e.RowIndex;

            //增加行數
            if (row_id == (OriginalDataGrid.RowCount - 1))
            {
                // row_id is zero-based, so the grid can grow to row_limit + 1 rows. With a limit
                // of 10, ten rows (last index 9) grow to eleven, and at eleven rows (last index
                // 10) growth stops.
                int row_limit = (10 + ((Ctrl_Profile.ctrl.factoryCalibDataEx) ? OriginalDataGroup2 : 0));
                if (row_id >= row_limit)
                    return;
                int total = OriginalDataGrid.RowCount;
                InitInformationTable(total + 1);
                // The view scrolls to the new row, whose index equals the old row count, and
                // selection moves from the current row to its first cell.
                OriginalDataGrid.FirstDisplayedScrollingRowIndex = total;
                OriginalDataGrid.CurrentRow.Selected = false;
                OriginalDataGrid.Rows[total].Selected = true;
                OriginalDataGrid.Rows[total].Cells[0].Selected = true;
            }
            return;
        }

        /// <summary>
        /// x indexes XZoomValue. For a zoom value of 100 the axis maximum is 101, the grid interval
        /// is 20 and the view shows 100 units. If the view has been scrolled away from position 1,
        /// the maximum becomes ViewPositionStart plus the zoom width.
        /// </summary>
        private void modify_x_zoom(int x)
        {
            chart1.ChartAreas[0].AxisX.Maximum = XZoomValue[x] + 1;
            chart1.ChartAreas[0].AxisX.Interval = XZoomValue[x] / 5;
            chart1.ChartAreas[0].AxisX.ScaleView.Size = XZoomValue[x];
            XZoomValueNow = XZoomValue[x];

            if (chart1.ChartAreas[0].AxisX.ScaleView.Position != 1)
            {
                chart1.ChartAreas[0].AxisX.ScaleView.Size = XZoomValueNow;
                chart1.ChartAreas[0].AxisX.Maximum = ViewPositionStart + XZoomValueNow;
            }
        }

        private void trackBar_XZoom_ValueChanged(object sender, EventArgs e)
        {
            modify_x_zoom(trackBar_XZoom.Value);
            label_XZoom.Text = XZoomLabel[trackBar_XZoom.Value];
        }

        /// <summary>
        /// Index 0 is constant and 1 is auto, and both lock the manual limits. Any higher index
        /// applies the two numeric limits to the Y axis with an interval of one tenth of the range,
        /// so a max of 50 and a min of 0 give 5. Nothing in this handler reads its arguments, so it
        /// is also called with nulls.
        /// </summary>
        private void trackBar_YZoom_ValueChanged(object sender, EventArgs e)
        {
            label_YZoom.Text = YZoomLabel[trackBar_YZoom.Value];
            switch (trackBar_YZoom.Value)
            {
                case 0: //Const
                    numericUpDown_Max_Scale.Enabled = false;
                    numericUpDown_Min_Scale.Enabled = false;
                    break;
                case 1: //Auto
                    numericUpDown_Max_Scale.Enabled = false;
                    numericUpDown_Min_Scale.Enabled = false;
                    break;
                default: //Manual
                    numericUpDown_Max_Scale.Enabled = true;
                    numericUpDown_Min_Scale.Enabled = true;

                    chart1.ChartAreas[0].AxisY.Maximum = (double)numericUpDown_Max_Scale.Value;
                    chart1.ChartAreas[0].AxisY.Minimum = (double)numericUpDown_Min_Scale.Value;
                    numericUpDown_Max_Scale.Enabled = false;
                    numericUpDown_Max_Scale.Enabled = true;
                    numericUpDown_Min_Scale.Enabled = false;
                    numericUpDown_Min_Scale.Enabled = true;
                    chart1.ChartAreas[0].AxisY.Interval = (double)(numericUpDown_Max_Scale.Value - numericUpDown_Min_Scale.Value) / 10.0;

                    break;
            }
        }

        /// <summary>
        /// Stores the new maximum. If the stored minimum is now above it, the control is reset to
        /// its default, which raises this event again through ValueChanged. The Y axis is then
        /// re-applied.
        /// </summary>
        private void numericUpDown_Max_Scale_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nu = (NumericUpDown)sender;
            Zoom_Max_Value_Temp = (double)nu.Value;
            if (Zoom_Min_Value_Temp > Zoom_Max_Value_Temp)
                numericUpDown_Max_Scale.Value = (decimal)Zoom_Max_Value_default;

            trackBar_YZoom_ValueChanged(null, null);
        }

        /// <summary>
        /// Unlike the maximum handler, an equal minimum and maximum is rejected too: the minimum is
        /// reset to its default and an error box is shown.
        /// </summary>
        private void numericUpDown_Min_Scale_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nu = (NumericUpDown)sender;
            Zoom_Min_Value_Temp = (double)nu.Value;
            if (Zoom_Max_Value_Temp <= Zoom_Min_Value_Temp)
            {
                numericUpDown_Min_Scale.Value = (decimal)Zoom_Min_Value_default;
                MessageBox.Show(this, "Axis Y Maximum Can Not Less Then Minimum", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            trackBar_YZoom_ValueChanged(null, null);
        }

        private void plot_add(float[] values)
        {
            // The chart keeps a rolling window: once the window is full, the oldest point of each
            // series, and its timestamp, is dropped before adding. A NaN sample is added as an
            // empty point, so each series holds one point per timestamp.
            if (plot_data_counter >= PLOT_DATA_POINTS_MAXIMUM)
            {
                // plot_date_time runs in step with the chart points, so a timestamp is dropped
                // with each oldest point to keep index k matching in both.
                for (int i = 0; i < 2; i++)
                {
                    chart1.Series[i].Points.RemoveAt(0);
                }
                plot_date_time.RemoveAt(0);
            }
            else
            {
                plot_data_counter++;
            }

            for (int i = 0; i < 2; i++)
            {
                if (!float.IsNaN(values[i]))
                    chart1.Series[i].Points.AddXY(now, values[i]);
                else
                {
                    chart1.Series[i].Points.AddXY(now, 0);
                    // The zero is only a placeholder. Marking the point empty leaves a gap in the
                    // line and lets plot_export_create_file write NaN for it.
                    chart1.Series[i].Points[chart1.Series[i].Points.Count - 1].IsEmpty = true;
                }
            }

            // Each sample is added to plot_logger_buffer. After plot_logger_interval samples, one
            // row with timestamp dt and the averages is written; with an interval of 5, values 1
            // to 5 give 3. A NaN anywhere in the window makes that average NaN. After
            // PLOT_DATA_POINTS_MAXIMUM rows, the next sample first rolls to a new file, and if
            // that fails logging stops and the sample is not logged.
            if (LogEnable)
            {
                bool result = true;
                if (plot_logger_data_counter >= PLOT_DATA_POINTS_MAXIMUM)
                    result = plot_logger_create_other_file();

                if (result)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (float.IsNaN(values[i]))
                        {
                            plot_logger_buffer[i] += values[i];
                        }
                        else
                        {
                            plot_logger_buffer[i] += values[i];
                            plot_logger_last_data[i] = values[i];
                        }
                    }

                    plot_logger_data_counter_index++;
                    if (plot_logger_data_counter_index >= plot_logger_interval)
                    {
                        plot_logger_sw.WriteLine();
                        string output1 = String.Format("{0:yyyy/MM/dd tt hh:mm:ss}", dt);
                        plot_logger_sw.Write(output1);
                        for (int i = 0; i < 2; i++)
                        {
                            plot_logger_sw.Write(",");
                            double val = plot_logger_buffer[i] / plot_logger_interval;
                            if (double.IsNaN(val))
                                plot_logger_sw.Write("NaN");
                            else
                                plot_logger_sw.Write(val);
                            plot_logger_buffer[i] = 0;
                        }
                        plot_logger_data_counter_index = 0;
                        plot_logger_data_counter++;
                        plot_logger_sw.Flush();
                    }
                }
            }
        }
        /// <summary>
        /// Writes the header "Time,&lt;series 0&gt;,&lt;series 1&gt;" with no newline, because each
        /// data row begins with WriteLine. Only the first file of a session splits the name at its
        /// last '.', so "log.csv" gives base "log" and extension ".csv", and a name with no dot
        /// keeps an empty extension. It also resets the averaging state. On an exception it shows a
        /// message and returns false.
        /// </summary>
        private bool plot_logger_create_file(string filename)
        {
            try
            {
                plot_logger_sw = new StreamWriter(filename);
                plot_logger_sw.AutoFlush = false;
                plot_logger_sw.Write("Time");
                for (int i = 0; i < 2; i++)
                {
                    plot_logger_sw.Write("," + chart1.Series[i].Name);
                }
                plot_logger_sw.Flush();
                if (plot_logger_file_counter == 0)
                {
                    int index = filename.LastIndexOf(".");
                    if (index < 0)
                    {
                        plot_logger_file_name = filename;
                        plot_logger_file_extname = "";
                    }
                    else
                    {
                        plot_logger_file_name = filename.Substring(0, index);
                        plot_logger_file_extname = filename.Substring(index);
                    }
                }
                plot_logger_file_counter++;
                plot_logger_data_counter_index = 0;

                for (int i = 0; i < 2; i++)
                {
                    plot_logger_buffer[i] = 0;
                    plot_logger_last_data[i] = 0;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception Occured while creating " + filename + "\r\nDescription: " +
                    e.ToString(),
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// The writer is closed only when LogEnable is already false. Any exception from Close is
        /// ignored, including the one from a writer that was never created.
        /// </summary>
        private void plot_logger_close_file()
        {
            if (!LogEnable)
            {
                try
                {
                    plot_logger_sw.Close();
                }
                catch
                {
                    ;
                }
            }

            // Zeroing the file counter makes the next plot_logger_create_file take a new base name.
            plot_logger_data_counter = 0;
            plot_logger_file_counter = 0;
        }

        /// <summary>
        /// Closes the current file and opens the next numbered one with the same header. The
        /// running average buffer and sample index are not reset, so a partly filled window carries
        /// over into the new file. On failure it turns logging off, updates the button text and
        /// returns false.
        /// </summary>
        private bool plot_logger_create_other_file()
        {
            try
            {
                plot_logger_sw.Close();
                plot_logger_data_counter = 0;
                // With plot_logger_file_counter at 1, base "log" and extension ".csv", the new
                // name is "log_002.csv", since the number is the counter plus one padded to three
                // digits.
                string filename = plot_logger_file_name + "_" + (plot_logger_file_counter + 1).ToString("D3") + plot_logger_file_extname;

                plot_logger_sw = new StreamWriter(filename);
                plot_logger_sw.AutoFlush = false;
                plot_logger_sw.Write("Time");
                for (int i = 0; i < 2; i++)
                {
                    plot_logger_sw.Write("," + chart1.Series[i].Name);
                }
                plot_logger_sw.Flush();
                plot_logger_file_counter++;
            }
            catch (Exception)
            {
                LogEnable = false;
                buttonLog.Text = "Log (" + (LogEnable ? "ON" : "OFF") + ")";
                MessageBox.Show("Exception Occured while logging\r\nLog is stopped!",
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one row for each point in the current window, k from 0 to plot_data_counter - 1;
        /// j only runs two ahead of k. Timestamps use a 12-hour clock with the AM/PM designator.
        /// Empty points are written as NaN. Nothing is caught here, so stream errors reach the
        /// caller.
        /// </summary>
        private void plot_export_create_file(string filename)
        {
            plot_export_sw = new StreamWriter(filename);
            plot_export_sw.Write("Time");
            for (int i = 0; i < 2; i++)
            {
                plot_export_sw.Write("," + chart1.Series[i].Name);
            }
            for (int j = 2, k = 0; j < (plot_data_counter + 2); j++, k++)
            {
                plot_export_sw.WriteLine();
                string output1 = String.Format("{0:yyyy/MM/dd tt hh:mm:ss}", plot_date_time[k]);
                plot_export_sw.Write(output1);
                for (int i = 0; i < 2; i++)
                {
                    plot_export_sw.Write(",");
                    if (chart1.Series[i].Points[k].IsEmpty)
                    {
                        plot_export_sw.Write("NaN");
                    }
                    else
                    {
                        plot_export_sw.Write(chart1.Series[i].Points[k].YValues[0]);
                    }
                }
            }
            plot_export_sw.Close();
        }

        /// <summary>
        /// The tab control fills the form, less 12 pixels of width and 56 of height.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            this.Size = new Size(control.Size.Width, control.Size.Height);
            tabControlMain.Size = new Size(control.Size.Width - 12, control.Size.Height - 56);
        }

        /// <summary>
        /// Appends one row to sheet SheetName of an Excel 97-2003 workbook through the Jet OLE DB
        /// provider, and creates the sheet first if the schema lists no table named SheetName$.
        /// Field definitions and data are joined with commas and placed directly into the SQL, so
        /// text values must already carry their quotes, such as "'abc'". A value of N/A in either
        /// form aborts before the insert, even if the sheet was just created. Any exception shows
        /// an error and returns false.
        /// </summary>
        private bool excel_open_insert(string FileName, 
            string[] FieldNameAndType,
            string[] data)
        {
            string strInsertIntoSQL; //要執行的命令

            string strExtProperties = @"Excel 8.0;";
            string strConn = "provider=Microsoft.Jet.Oledb.4.0;Data Source='" + FileName + "';Extended Properties=" + strExtProperties;
            // Try Create file
            try
            {
                using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(strConn))
                {
                    conn.Open();

                    bool tableFound = false;

                    using (System.Data.DataTable schemaTable = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null))
                    {
                        int count = schemaTable.Rows.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // Column 2 of the OLE DB Tables schema row is TABLE_NAME, and
                            // worksheets show up there with a trailing "$".
                            string temp = schemaTable.Rows[i][2].ToString().Trim();
                            Console.WriteLine(temp);

                            if (temp == (SheetName + "$"))
                            {
                                tableFound = true;
                                // table existed
                                break;
                            }
                        }

                        // if sheet not exist, create the new sheet
                        string allFields = "";
                        bool FirstFields = true;

                        if (tableFound == false)
                        {
                            #region 创建数据表的语句
                            foreach (string i in FieldNameAndType)
                            {
                                if (FirstFields == false)
                                {
                                    allFields += ",";
                                }
                                else
                                {
                                    FirstFields = false;
                                }
                                allFields += i;
                            }

                            strInsertIntoSQL = @"CREATE TABLE [" + SheetName + "]" + " (" + allFields + ")";

                            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(strInsertIntoSQL, conn))
                            {
                                cmd.ExecuteNonQuery();
                            }


                            #endregion
                        }

                        allFields = "";
                        FirstFields = true;

                        foreach (string i in data)
                        {
                            if (i == "N/A" || i == "'N/A'")
                            {
                                MessageBox.Show("Data Field Invalid, Data not Log", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }

                            if (FirstFields == false)
                            {
                                allFields += ",";
                            }
                            else
                            {
                                FirstFields = false;
                            }
                            allFields += i;
                        }

                        #region 寫入資料表的語句
                        strInsertIntoSQL = @"INSERT INTO [" + SheetName + "$]" + " VALUES(" + allFields + ")";

                        using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(strInsertIntoSQL, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        #endregion
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Create MS Excel File Error, Data not log", "OLEDB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Modbus_Poll.modbus.modbusStatus = "Write successful";
            return true;
        }

        /// <summary>
        /// Null, an empty string, or text that Convert.ToSingle cannot parse with the current
        /// culture all return NaN. NaN is built from the all-ones bit pattern, which IEEE 754
        /// treats as a NaN.
        /// </summary>
        private float ObjectToFloat(object obj)
        {
            bool null_ = false;
            string str = "";

            if (obj == null)
                null_ = true;
            else {
                str = obj.ToString();
                if (str == "")
                    null_ = true;
            }

            if (!null_) {
                try {
                    return Convert.ToSingle(str);
                }
                catch (Exception) {
                    uint NaN = 0xFFFFFFFF;
                    return BitConverter.ToSingle(BitConverter.GetBytes(NaN), 0);
                }
            }
            else {
                uint NaN = 0xFFFFFFFF;
                return BitConverter.ToSingle(BitConverter.GetBytes(NaN), 0);
            }
        }

        private string ObjectToString(object obj)
        {
            if (obj == null) {
                return "";
            }
            else {
                return obj.ToString();
            }

        }

        /// <summary>
        /// Formats to four decimals, then strips trailing zeros and stops after removing a decimal
        /// point. So 2.5 gives "2.5000" → "2.5", and 10 gives "10.0000" → "10." → "10", which keeps
        /// the zero before the point. Zero ends as "0" through the same stop.
        /// </summary>
        private string FloatToString(float value)
        {
            char[] charsToTrim = { '0', '.' };
            string str = value.ToString("F4");

            while (str.LastIndexOfAny(charsToTrim) == (str.Length - 1))
            {
                string last_char = str.Substring(str.Length - 1);
                str = str.Remove(str.Length - 1, 1);

                if (str.Length <= 1 || last_char == ".")
                    break;
            }
            return str;
        }

        /// <summary>
        /// On success the parsed value goes into number and the method returns true. Empty or
        /// unparsable text shows an error naming item_name and returns false, leaving number
        /// unchanged.
        /// </summary>
        private bool StringToDouble(string text, ref double number, string item_name)
        {
            double temp;

            if (!text.Equals(""))
            {
                if (double.TryParse(text, out temp))
                {
                    number = temp;
                    return true;
                }
            }

            MessageBox.Show("Invalid Input of " + item_name, "Input Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// On a parse failure, message goes into ctrlStatus without refreshing the label, and value
        /// keeps its old content. A null string does not fail, because Convert.ToSingle returns 0
        /// for it.
        /// </summary>
        private bool string_to_float(string text, ref float value, string message)
        {
            try
            {
                value = Convert.ToSingle(text);
                return true;
            }
            catch (Exception)
            {
                Ctrl_Profile.ctrl.ctrlStatus = message;
                return false;
            }
        }
    }
}
