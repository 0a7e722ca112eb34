/*
 * Drives the form's factory-calibration controls. Handlers talk to the meter through
 * Modbus_Poll.modbus and the Ctrl_Profile.ctrl helpers, and most of them report the outcome in
 * ctrlStatus, often set modbusStatus to a space, and call updateStatusLabel. DAC calibration spans
 * two handlers: buttonAnalogOutputCalib_Click toggles factoryCalibDacEnabled, loads the point
 * tables and picks the first channel. textBoxAnalogOutput_KeyPress then sends one measured value
 * per Enter and moves through the channels until it calls the toggle again to leave. The other
 * handlers are one-shot actions (manufacturing mode, backup, recall, flow-table write, temperature
 * points, maintenance), several of which unlock the factory registers first and stop at the first
 * failed step. Some of them change shared state used elsewhere: unitTargetStationID, the form
 * title, timerDisplay, and timerReboot together with _restart_timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using UI01.Calib;

using System.IO.Ports;

namespace UI01
{
	public partial class FormMain :	System.Windows.Forms.Form
	{
        /// <summary>
        /// Enters or leaves factory DAC calibration, depending on factoryCalibDacEnabled. It is
        /// also called with null arguments from textBoxAnalogOutput_KeyPress once the last channel
        /// or the pulse value is done; because the flag is true then, that call takes the exit
        /// path.
        /// </summary>
        private void buttonAnalogOutputCalib_Click(object sender, System.EventArgs e)
        {
            // When no port is open, the else branch forces the UI back to the "Enable" state and
            // clears the flag without talking to the meter.
            if (Ctrl_Profile.ctrl.portOpen)
            {
                // The flag is flipped before the meter is asked, and its new value picks the
                // branch. If entering fails the flag is cleared again, so the next click retries
                // the entry.
                Ctrl_Profile.ctrl.factoryCalibDacEnabled =
                    !Ctrl_Profile.ctrl.factoryCalibDacEnabled;

                // True here means the click is entering DAC mode; false means it is leaving.
                if (Ctrl_Profile.ctrl.factoryCalibDacEnabled)
                {
                    // fts_factory_dac(1) asks the meter to enter DAC mode. Nothing below is loaded
                    // or changed unless that request succeeds.
                    if (Ctrl_Profile.ctrl.fts_factory_dac(1))
                    {
                        // The periodic display refresh is stopped while calibrating, and the title
                        // loses its station suffix. The exit path restarts the timer and restores
                        // the suffix.
                        if (Ctrl_Profile.ctrl.portOpen)
                        {
                            timerDisplay.Stop();
                            this.Text = VersionCode;
                        }

                        // Only the low byte of unitHardwareVersion is compared with
                        // OriginalDataGroup. For example, a version of 0x0A05 is compared as 0x05.
                        // A match copies the B point tables into the working arrays, and any other
                        // value copies the C tables.
                        if ((Ctrl_Profile.ctrl.unitHardwareVersion & 0x00ff) == OriginalDataGroup)
                        {
                            // Both branches fill the same shape: two _Basic voltage points, two
                            // _Basic current points, four voltage points and four current points.
                            // A change to one branch's index range should be matched in the other.
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt_Basic[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB_Basic[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt_Basic[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB_Basic[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr_Basic[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrB_Basic[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr_Basic[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrB_Basic[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[2] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB[2];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[3] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltB[3];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrB[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrB[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[2] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrB[2];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[3] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrB[3];
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt_Basic[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltC_Basic[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt_Basic[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltC_Basic[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr_Basic[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrC_Basic[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr_Basic[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrC_Basic[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltC[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltC[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[2] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltC[2];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueVolt[3] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueVoltC[3];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[0] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrC[0];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[1] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrC[1];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[2] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrC[2];
                            Ctrl_Profile.ctrl.factoryCalibDacPointValueCurr[3] =
                                Ctrl_Profile.ctrl.factoryCalibDacPointValueCurrC[3];
                        }

                        int ch_start_idx;
                        // In native calibration mode the channel sequence starts at index 1
                        // instead of 0, so entry 0 of CalibIdx2Channel and CalibIdx2Type is
                        // skipped.
                        if (Ctrl_Profile.ctrl.unitEnableNativeCalibMode)
                        {
                            ch_start_idx = 1;
                        }
                        else
                        {
                            ch_start_idx = 0;
                        }

                        Ctrl_Profile.ctrl.ctrlStatus = "Enter DAC Mode";
                        // While DAC mode is active, the point button is disabled and this button's
                        // caption becomes "Disable". Every exit path puts both back.
                        buttonAnalogOutputCalibPoint.Enabled = false;
                        buttonAnalogOutputCalib.Text = "Disable";

                        // Whenever output 1 is enabled, calibration starts with the analog
                        // channels, whether or not output 2 is on. If only output 2 is enabled, it
                        // starts directly in pulse-output mode. With neither output enabled,
                        // ChOutputChannelIdx and factoryCalibPulseOutput keep their previous
                        // values.
                        if (Ctrl_Profile.ctrl.unitEnableOutput1)
                        {
                            if (Ctrl_Profile.ctrl.unitEnableOutput2)
                            {
                                ChOutputChannelIdx = ch_start_idx;
                                Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
                            }
                            else
                            {
                                ChOutputChannelIdx = ch_start_idx;
                                Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
                            }
                        }
                        else if (Ctrl_Profile.ctrl.unitEnableOutput2)
                        {
                            ChOutputChannelIdx = ch_start_idx;
                            Ctrl_Profile.ctrl.factoryCalibPulseOutput = true;
                        }

                        // FactoryDacButtonControl is called with 100 and then with the current
                        // channel index. The exit paths call it with -1.
                        FactoryDacButtonControl(100);
                        FactoryDacButtonControl(ChOutputChannelIdx);

                        // The point set on the meter is reset to factoryCalibDacPointCount only
                        // after the factory registers are unlocked. If the unlock fails, DAC mode
                        // stays entered, no reset is sent, and the status is not changed.
                        if (Ctrl_Profile.ctrl.fts_factory_unlock())
                        {
                            Ctrl_Profile.ctrl.ths_dac_calib_reset_points(
                                Ctrl_Profile.ctrl.factoryCalibDacPointCount);
                        }
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Enter DAC Mode Error";
                        // The flag is cleared again so that the next click tries to enter DAC mode
                        // once more.
                        Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
                else
                {
                    // fts_factory_dac(0) asks the meter to leave DAC mode.
                    if (Ctrl_Profile.ctrl.fts_factory_dac(0))
                    {
                        DateTime time = DateTime.Now;
                        ushort YR = (ushort)time.Year;
                        // The calibration date is packed into two registers: the year, then month
                        // in the high byte and day in the low byte. A month of 7 and a day of 9
                        // give (7 << 8) + 9 = 0x0709. The result of this write is not checked, so
                        // a failed date write still reports "Exit DAC Mode".
                        ushort MD = (ushort)((time.Month << 8) + time.Day);
                        ushort[] PackData = new ushort[] { YR, MD };
                        Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                            (int)Info_ADR.MACHINE_REF_DATE,
                            (ushort)PackData.Length, PackData);
                        
                        Ctrl_Profile.ctrl.ctrlStatus = "Exit DAC Mode";
                        timerDisplay.Start();
                        // The trailing "*" is appended to the station number in the title, as the
                        // other station-changing handlers also do.
                        this.Text = VersionCode + "  Station " +
                            Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Exit DAC Mode Error";
                        //修正離開進入校正模式無效時還會顯示OK,因為這時儀表已when up了
                        //故直接強迫離線
                        Modbus_Poll.modbus.Close();
                        // After Close, busy is cleared and FirstEntry is set, and portOpen is
                        // re-read from IsOpen rather than assumed false. Title and menu text are
                        // then reset to the disconnected state.
                        Modbus_Poll.modbus.busy = false;
                        FirstEntry = true;
                        Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                        this.Text = VersionCode;
                        openToolStripMenuItem.Text = "&Open";
                    }

                    // This UI reset runs whether or not the meter acknowledged leaving DAC mode.
                    buttonAnalogOutputCalibPoint.Enabled = true;
                    FactoryDacButtonControl(-1);
                    buttonAnalogOutputCalib.Text = "Enable";
                    buttonAnalogOutputCalib.Focus();
                }
            }
            else
            {
                // factoryCalibDacEnabled was not flipped on this path, but it is cleared anyway so
                // that a later click with an open port always tries to enter first.
                Ctrl_Profile.ctrl.ctrlStatus = "Port Not Open";
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
                buttonAnalogOutputCalibPoint.Enabled = true;
                FactoryDacButtonControl(-1);
                buttonAnalogOutputCalib.Text = "Enable";
                buttonAnalogOutputCalib.Focus();
            }

            // This runs for every path, so the status from enter, exit or "Port Not Open" is
            // always shown.
            updateStatusLabel();
        }

        
        /// <summary>
        /// Enter sends the typed value as the reading for the current DAC point or pulse output.
        /// Other keys are filtered so that the box only ever holds text that parses as a float.
        /// </summary>
        private void textBoxAnalogOutput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A '\r' key press is the submit action; the text is parsed once here, and non-numeric
            // text is ignored silently.
            if (e.KeyChar == '\r')
            {
                System.Windows.Forms.TextBox textBox =
                    (System.Windows.Forms.TextBox)sender;
                string text1 = textBox.Text;
                float metrics_value;

                if (float.TryParse(text1, out metrics_value))
                {
                    // In pulse-output mode, the value goes to register 0x0111 through
                    // fts_factory_command. On success, the toggle handler is called, and it leaves
                    // DAC mode because the flag is still set.
                    if (Ctrl_Profile.ctrl.factoryCalibPulseOutput)
                    {
                        if (Ctrl_Profile.ctrl.fts_factory_command(
                            0x0111, metrics_value))
                        {
                            buttonAnalogOutputCalib_Click(null, null);
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Pulse Calib Failed";
                            updateStatusLabel();
                        }
                    }
                    else
                    {
                        // The channel, the output type and the point index for this step come from
                        // the CalibIdx2Channel, CalibIdx2Type and ChOutputPointIdx tables, all
                        // indexed by ChOutputChannelIdx. ChOutputChannelDAC and the measured value
                        // go with them.
                        if (Ctrl_Profile.ctrl.ths_dac_calib_set_point(
                                CalibIdx2Channel[ChOutputChannelIdx],
                                CalibIdx2Type[ChOutputChannelIdx],
                                ChOutputPointIdx[ChOutputChannelIdx],
                                ChOutputChannelDAC,
                                metrics_value))
                        {
                            // This moves to the next channel only once the current point index is
                            // the last one. For example, with factoryCalibDacPointCount of 2,
                            // point index 1 gives 1 + 1 >= 2, so the channel advances. Point index
                            // 0 stays on the same channel.
                            if ((ChOutputPointIdx[ChOutputChannelIdx] + 1) >=
                                Ctrl_Profile.ctrl.factoryCalibDacPointCount)
                            {
                                ChOutputChannelIdx++;

                                // Once every analog channel up to ChOutputChannelMax is done,
                                // calibration switches to pulse output if factoryCalibPulseEnabled
                                // is set. Otherwise it leaves DAC mode right away, and the return
                                // skips the button update for a channel index that is now past the
                                // end.
                                if (ChOutputChannelIdx >= ChOutputChannelMax)
                                {
                                    if (Ctrl_Profile.ctrl.factoryCalibPulseEnabled)
                                    {
                                        Ctrl_Profile.ctrl.factoryCalibPulseOutput = true;
                                    }
                                    else
                                    {
                                        buttonAnalogOutputCalib_Click(null, null);
                                        return;
                                    }
                                }
                            }

                            // This refreshes the DAC buttons for the channel that is now current,
                            // which may be the same channel or the next one.
                            FactoryDacButtonControl(ChOutputChannelIdx);
                        }
                        else
                        {
                            // On a failed write the channel and point indexes are not advanced, so
                            // pressing Enter again retries the same point.
                            Ctrl_Profile.ctrl.ctrlStatus = "Write DAC Point Failed";
                            updateStatusLabel();
                        }
                    }
                }
            }
            else if (e.KeyChar != 8) // Allow backspace
            {
                System.Windows.Forms.TextBox textBox =
                    (System.Windows.Forms.TextBox)sender;
                string text1 = textBox.Text;

                // A lone '-' or '+' does not parse as a float, so a sign typed into an empty box
                // is accepted here before the parse test rejects it.
                if (text1 == string.Empty) 
                {
                    if (e.KeyChar == '-' || e.KeyChar == '+')
                    {
                        return; // Allow '-' or '+' only in the leftmost position
                    }
                }

                // The candidate text is the current text with the new character added at the end.
                // For example, "1." followed by '5' gives "1.5", which parses and is kept, while
                // "1.5" followed by 'x' fails. Setting Handled then drops the key.
                text1 += e.KeyChar;

                float metrics_value;
                if (!float.TryParse(text1, out metrics_value))
                {
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Ends manufacturing mode on the meter. On a totalizer unit whose flash write-protection
        /// label is showing, this is done by switching the station ID mode and rebooting the link.
        /// Otherwise PROTO_MNF_MODE is cleared and a Modbus reset is sent.
        /// </summary>
        private void buttonMNF_Done_Click(object sender, System.EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }
            // This keeps the current target until PROTO_STATION_ID is read from the meter.
            ushort backup_id = Ctrl_Profile.ctrl.unitTargetStationID;

            // Every write in this handler needs the factory registers to be unlocked first. If the
            // unlock fails, only the unlock failure is reported.
            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {
                // The totalizer path sets its own status, updates the label and returns early. It
                // therefore skips the station-ID restore and the title update at the end of the
                // method.
                if (Ctrl_Profile.ctrl.unitOutputTotalizer && 
                    label_Flash_Write_Protection.Visible)
                {
                    // The station ID is read into backup_id before the mode switch, because the
                    // meter is expected to answer at that ID after the switch.
                    if (!Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                        (int)Info_ADR.PROTO_STATION_ID, ref backup_id))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Done FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                        updateStatusLabel();
                        return;
                    }

                    // The display timer is stopped before the mode command and is not restarted on
                    // this path. When the command succeeds, the form waits for timerReboot.
                    timerDisplay.Stop();
                    if (Ctrl_Profile.ctrl.fts_factory_command((int)Info_ADR.MMI_STATION_MODE, (int)MMI_MODE.SET_STATION_ID_TO_MNF))
                    {
                        this.Text = VersionCode + "  Station " +
                            Ctrl_Profile.ctrl.unitTargetStationID.ToString();
                        timerDisplay.Enabled = false;

                        // The tab control and menu are disabled while timerReboot is running. The
                        // 600 ms interval and _restart_timer = 1 are what that timer's handler
                        // uses to reopen the port.
                        tabControlMain.Enabled = false;
                        menuStrip1.Enabled = false;
                        _restart_timer = 1; // reopen port

                        timerReboot.Interval = 600;
                        timerReboot.Start();

                        // The cast to byte keeps only the low 8 bits of the value read, so a
                        // register value of 0x0105 becomes station 5.
                        Ctrl_Profile.ctrl.unitTargetStationID = (byte)backup_id;

                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Done OK";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Done FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                    updateStatusLabel();
                    return;
                }

                // On the normal path the station ID is read first, then PROTO_MNF_MODE is set to
                // 0, then a Modbus reset is sent. Each step runs only if the one before it
                // succeeded.
                if (!Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                    (int)Info_ADR.PROTO_STATION_ID, ref backup_id))
                {
                    Ctrl_Profile.ctrl.ctrlStatus =
                        "Set Manufacturing Done FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
                else if (Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                    (int)Info_ADR.PROTO_MNF_MODE, 0))
                {
                    bool result = Ctrl_Profile.ctrl.fts_factory_command(
                        (int)Info_ADR.MMI_MODE,
                        (int)MMI_MODE.MODBUS_RESET);

                    // The 100 ms pause runs after the reset command, whether or not the command
                    // succeeded, and before the status is set.
                    System.Threading.Thread.Sleep(100);

                    if (result)
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Done OK";
                        Modbus_Poll.modbus.modbusStatus = " ";

					    // The two buttons swap visibility only on full success, so the user can
					    // retry "done" after any failure.
					    buttonSET_MNF_Mode.Visible = true;
					    buttonMNF_Done.Visible = false;
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Done Command FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus =
                        "Set Manufacturing Done FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
                Modbus_Poll.modbus.modbusStatus = " ";
            }

            updateStatusLabel();
            // backup_id becomes the new target station and is cast to byte, as in the totalizer
            // path. The title then shows that station with the "*" marker.
            Ctrl_Profile.ctrl.unitTargetStationID = (byte)backup_id;
            this.Text = VersionCode + "  Station " +
                Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
        }

        /// <summary>
        /// This handler mirrors buttonMNF_Done_Click. It writes 1 to PROTO_MNF_MODE, or on the
        /// totalizer path switches to the user station ID, and once the meter has switched targets
        /// serialStationID.
        /// Unlike the done path, it reads no station ID and does not pause after the reset.
        /// </summary>
        private void buttonSET_MNF_Mode_Click(object sender, System.EventArgs e)
        {
            // Nothing happens, and no status is shown, while the Modbus port is closed.
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {
                // As in the done handler, a totalizer unit with the write-protection label showing
                // switches its station ID mode and reboots the link instead of writing
                // PROTO_MNF_MODE.
                if (Ctrl_Profile.ctrl.unitOutputTotalizer && 
                    label_Flash_Write_Protection.Visible)
                {
                    timerDisplay.Stop();
                    if (Ctrl_Profile.ctrl.fts_factory_command((int)Info_ADR.MMI_STATION_MODE, (int)MMI_MODE.SET_STATION_ID_TO_USER))
                    {
                        this.Text = VersionCode + "  Station " +
                            Ctrl_Profile.ctrl.unitTargetStationID.ToString();

                        tabControlMain.Enabled = false;
                        menuStrip1.Enabled = false;
                        // The tab control and menu are disabled, and timerReboot reopens the port
                        // after 600 ms using _restart_timer.
                        _restart_timer = 1; // reopen port

                        timerReboot.Interval = 600;
                        timerReboot.Start();

                        // After this switch the tool targets serialStationID.
                        Ctrl_Profile.ctrl.unitTargetStationID =
                            Ctrl_Profile.ctrl.serialStationID;

                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Mode OK";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Mode FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                    updateStatusLabel();
                    return;
                }


                // PROTO_MNF_MODE is set to 1 and then a Modbus reset is sent. The reset runs only
                // if the register write succeeded.
                if (Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                    (int)Info_ADR.PROTO_MNF_MODE, 1))
                {
                    bool result = Ctrl_Profile.ctrl.fts_factory_command(
                        (int)Info_ADR.MMI_MODE,
                        (int)MMI_MODE.MODBUS_RESET);

                    if (result)
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Mode OK";
                        Modbus_Poll.modbus.modbusStatus = " ";

                        // On success the buttons swap, so only buttonMNF_Done is offered next.
                        buttonSET_MNF_Mode.Visible = false;
                        buttonMNF_Done.Visible = true;
                        // The meter now answers at serialStationID.
                        Ctrl_Profile.ctrl.unitTargetStationID =
                            Ctrl_Profile.ctrl.serialStationID;
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus =
                            "Set Manufacturing Mode Command FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus =
                        "Set Manufacturing Mode FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
                Modbus_Poll.modbus.modbusStatus = " ";
            }
            updateStatusLabel();
            // The title shows whatever unitTargetStationID is now, which is serialStationID only
            // after a successful reset.
            this.Text = VersionCode + "  Station " +
                Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
        }

        /// <summary>
        /// Writes today's date to MACHINE_REF_DATE, then asks the meter to back up its database to
        /// EEPROM and then to flash. Each step runs only if the one before it succeeded.
        /// </summary>
        private void buttonAll_Backup_Click(object sender, System.EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }
            DateTime time;

            ushort[] refData = new ushort[2];
            time = DateTime.Now;
            refData[0] = (ushort)time.Year;
            // The month goes in the high byte and the day in the low byte, the same packing used
            // when leaving DAC mode.
            refData[1] = (ushort)((time.Month << 8) + time.Day);

            if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                (int)Info_ADR.MACHINE_REF_DATE,
                (ushort)refData.Length, refData))
            {
                if (Ctrl_Profile.ctrl.fts_factory_command(
                    (int)Info_ADR.ENG_UI_MODE, 
                    (int)ENG_UI_MODE.BACKUP_TO_EEPROM))
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(
                        (int)Info_ADR.FLASH_MODE,
                        (int)FLASH_MODE.BACKUP_TO_FLASH))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Backup Database OK";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Backup Database FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Backup Database FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
            }
            else
            {
                // A failed date write stops the backup before either backup command is sent.
                // modbusStatus is left as the Modbus layer set it.
                Ctrl_Profile.ctrl.ctrlStatus = "Write Calib Date Failed";
            }


            updateStatusLabel();
        }

        /// <summary>
        /// Recalls the database: first the EEPROM recall, then the flash recall. The original data
        /// is read back, and finally the meter CPU is restarted.
        /// </summary>
        private void buttonAll_Recall_Click(object sender, System.EventArgs e)
        {
            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            // The 500 ms timeout applies only to the EEPROM recall command. ResetTimeout runs
            // before the result is checked, so later commands use the normal timeout whether the
            // recall succeeded or not.
            Modbus_Poll.modbus.SetTimeout(500);

            bool result = Ctrl_Profile.ctrl.fts_factory_command((int)Info_ADR.ENG_UI_RECALL_MODE, 1);

            Modbus_Poll.modbus.ResetTimeout();

            if (result)
            {
                if (Ctrl_Profile.ctrl.fts_factory_command(
                    (int)Info_ADR.FLASH_RECALL_MODE,
                    1))
                {
                    // ReadInfoOriginalData runs after the flash recall and before the restart
                    // command. The restart uses the no-response variant of the factory command.
                    ReadInfoOriginalData();
                    if (Ctrl_Profile.ctrl.fts_factory_command_noResponse((int)Info_ADR.RESTART_CPU, 1))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Recall Database OK";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Recall Database FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Recall Database FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Recall Database FAIL";
                Modbus_Poll.modbus.modbusStatus = " ";
            }

            updateStatusLabel();
        }

        /// <summary>
        /// Calibrates the upper temperature point, or, when the button is in its other state,
        /// writes the default board temperature equation and zero. Any active DAC calibration is
        /// dropped in the UI first; the meter is not told to leave DAC mode.
        /// </summary>
        private void button_Upper_Point_Click(object sender, System.EventArgs e)
        {
            if (Ctrl_Profile.ctrl.factoryCalibDacEnabled)
            {
                FactoryDacButtonControl(-1);
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
            }

            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            // StateIndex 0 fills the prompt fields read by the calibration dialog and runs
            // calib_temperature_linear with true for the upper point. The lower-point handler
            // passes false.
            if (button_Upper_Point.StateIndex == 0)
            {
                Ctrl_Profile.ctrl.calInputTitle = 
                    "Place make sure the probe at the Upper reference temperature";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input high reference temperature";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "°C";
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";

                Ctrl_Profile.ctrl.calib_temperature_linear(this, true);
                updateStatusLabel();
            }
            else
            {
                // These four words are written unchanged as the default linear equation for the
                // board temperature.
                ushort[] default_BoardTemperatureLinearEqu = new ushort[4]
                        {
                            0x969C,
                            0x4E0D,
                            0x447A,
                            0x0000
                        };

                // The && short-circuits, so DB_BOARD_TEMP_ZERO is cleared only after the equation
                // write succeeds. Success returns without any status change, and either failure
                // shows the error box.
                if (Modbus_Poll.modbus.WriteUInt16(
                    Ctrl_Profile.ctrl.unitTargetStationID,
                    (int)Info_ADR.DB_BOARD_TEMP_LINEAR_PER_EQU,
                    (ushort)default_BoardTemperatureLinearEqu.Length,
                    default_BoardTemperatureLinearEqu) &&

                    Modbus_Poll.modbus.WriteSingleInt16(
                        Ctrl_Profile.ctrl.unitTargetStationID,
                        (int)Info_ADR.DB_BOARD_TEMP_ZERO,
                        0))
                {
                    return;
                }
                System.Windows.Forms.MessageBox.Show(
                    "Modbus Communication Error, Reset PT1000 EQU Faulure.",
                    "Modbus Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow as the upper-point handler, but for the lower reference temperature: the
        /// prompt text differs and calib_temperature_linear gets false. Its reset branch writes the
        /// same default equation and zero.
        /// </summary>
        private void button_Lower_Point_Click(object sender, System.EventArgs e)
        {
            if (Ctrl_Profile.ctrl.factoryCalibDacEnabled)
            {
                FactoryDacButtonControl(-1);
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
            }

            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            // StateIndex 0 runs the lower-point calibration. Any other state writes the same
            // defaults as the upper-point reset.
            if (button_Lower_Point.StateIndex == 0)
            {
                Ctrl_Profile.ctrl.calInputTitle = 
                    "Place make sure the probe at the Lower reference temperature";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input low reference temperature";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "°C";
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";

                Ctrl_Profile.ctrl.calib_temperature_linear(this, false);
                updateStatusLabel();
            }
            else
            {
                ushort[] default_BoardTemperatureLinearEqu = new ushort[4]
                        {
                            0x969C,
                            0x4E0D,
                            0x447A,
                            0x0000
                        };

                if (Modbus_Poll.modbus.WriteUInt16(
                    Ctrl_Profile.ctrl.unitTargetStationID,
                    (int)Info_ADR.DB_BOARD_TEMP_LINEAR_PER_EQU,
                    (ushort)default_BoardTemperatureLinearEqu.Length,
                    default_BoardTemperatureLinearEqu) &&

                    Modbus_Poll.modbus.WriteSingleInt16(
                        Ctrl_Profile.ctrl.unitTargetStationID,
                        (int)Info_ADR.DB_BOARD_TEMP_ZERO,
                        0))
                {
                    return;
                }
                System.Windows.Forms.MessageBox.Show(
                    "Modbus Communication Error, Reset PT1000 EQU Faulure.",
                    "Modbus Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Calibrates a single temperature offset, or, in the button's other state, writes 0 to
        /// DB_BOARD_TEMP_ZERO. Unlike the upper and lower resets, the linear equation is left
        /// unchanged.
        /// </summary>
        private void button_Offset_Point_Click(object sender, System.EventArgs e)
        {
            if (Ctrl_Profile.ctrl.factoryCalibDacEnabled)
            {
                FactoryDacButtonControl(-1);
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
            }

            if (!Modbus_Poll.modbus.IsOpen())
            {
                return;
            }

            if (button_Offset_Point.StateIndex == 0)
            {
                Ctrl_Profile.ctrl.calInputTitle = 
                    "Place make sure the probe at the reference temperature";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input reference temperature";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "°C";
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";

                Ctrl_Profile.ctrl.calib_temperature_offset(this);
                updateStatusLabel();
            }
            else
            {
                // A successful reset returns silently. Only a failed write shows a message.
                if (Modbus_Poll.modbus.WriteSingleInt16(
                        Ctrl_Profile.ctrl.unitTargetStationID,
                        (int)Info_ADR.DB_BOARD_TEMP_ZERO,
                        0))
                {
                    return;
                }
                System.Windows.Forms.MessageBox.Show(
                    "Modbus Communication Error, Reset PT1000 ZERO Faulure.",
                    "Modbus Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// In the write state, reads the flow table from OriginalDataGrid, scales it to unsigned
        /// 16-bit words and writes it to the meter. In the cancel state, it rebuilds and blanks the
        /// grid.
        /// </summary>
        private void button_Write_Data_Click(object sender, System.EventArgs e)
        {
            if (button_Write_Data.StateIndex == 0)
            { // Write Command
                if (!Modbus_Poll.modbus.IsOpen())
                {
                    return;
                }

                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                {
                    // backup_original_data holds column 0 for rows 0 to OriginalDataGroup-1 first,
                    // then column 1 for the same rows, because i runs through all k for j = 0
                    // before j = 1. The extended array uses the same layout for the next
                    // OriginalDataGroup2 rows.
                    ushort[] backup_original_data = new ushort[OriginalDataGroup * 2];
                    ushort[] backup_original_data_ex = new ushort[OriginalDataGroup2 * 2];

                    int i = 0;
                    int k, j, m, n;

                    try
                    {
                        for (j = 0; j < 2; j++)
                        {
                            for (k = 0; k < OriginalDataGroup; k++)
                            {
                                if (j == 0)
                                {
                                    // A null cell casts to null, which does not equal "", so it
                                    // falls to Convert.ToSingle, which returns 0 for null. That
                                    // zero then clears the row as well.
                                    if ((string)OriginalDataGrid.Rows[k].Cells[j].Value == "")
                                    {
                                        backup_original_data[i] = 0;
                                        OriginalDataGrid.Rows[k].Cells[1].Value = "";
                                    }
                                    else
                                    {
                                        // Column 0 is stored in thousandths, rounded half up:
                                        // 1.2345 gives (12345 + 5) / 10 = 1235. A stored value of
                                        // 0 blanks both cells of the row, so a zero or tiny entry
                                        // counts as an empty point.
                                        backup_original_data[i] =
                                            (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[k].Cells[j].Value)
                                            * 10000.0f + 5.0f) / 10.0f);
                                        if (backup_original_data[i] == 0)
                                        {
                                            OriginalDataGrid.Rows[k].Cells[0].Value = "";
                                            OriginalDataGrid.Rows[k].Cells[1].Value = "";
                                        }
                                    }
                                }
                                else
                                {
                                    if ((string)OriginalDataGrid.Rows[k].Cells[j].Value == "")
                                    {
                                        backup_original_data[i] = 0;
                                    }
                                    else
                                    {
                                        // Column 1 is stored in hundredths, rounded half up:
                                        // 12.345 gives (12345 + 5) / 10 = 1235. Only a zero in
                                        // column 0 blanks the row; a zero here does not.
                                        backup_original_data[i] =
                                            (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[k].Cells[j].Value)
                                            * 1000.0f + 5.0f) / 10.0f);
                                    }
                                }
                                i++;
                            }
                        }


                        if (Ctrl_Profile.ctrl.factoryCalibDataEx)
                        {
                            i = 0;
                            for (j = 0; j < 2; j++)
                            {
                                // m is the zero-based grid row just after the base table, and n =
                                // m + 1 is its one-based row number. When n > RowCount, row m does
                                // not exist and 0 is stored without touching the grid.
                                m = OriginalDataGroup;
                                n = OriginalDataGroup + 1;
                                for (k = 0; k < OriginalDataGroup2; k++, m++, n++)
                                {
                                    if (j == 0)
                                    {
                                        if ((n > OriginalDataGrid.RowCount)
                                            || ((string)OriginalDataGrid.Rows[m].Cells[j].Value == ""))
                                        {
                                            backup_original_data_ex[i] = 0;
                                            // The column-1 cell is blanked only when the row
                                            // exists, so rows past the end of the grid are never
                                            // indexed.
                                            if (n <= OriginalDataGrid.RowCount)
                                            {
                                                OriginalDataGrid.Rows[m].Cells[1].Value = "";
                                            }
                                        }
                                        else
                                        {
                                            // This uses the same thousandths scaling and
                                            // zero-clears-row rule as the base table.
                                            backup_original_data_ex[i] =
                                                (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[m].Cells[j].Value)
                                                * 10000.0f + 5.0f) / 10.0f);

                                            if (backup_original_data_ex[i] == 0)
                                            {
                                                OriginalDataGrid.Rows[m].Cells[0].Value = "";
                                                OriginalDataGrid.Rows[m].Cells[1].Value = "";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if ((n > OriginalDataGrid.RowCount)
                                            || ((string)OriginalDataGrid.Rows[m].Cells[j].Value == ""))
                                        {
                                            backup_original_data_ex[i] = 0;
                                        }
                                        else
                                        {
                                            // This uses the same hundredths scaling as column 1 of
                                            // the base table.
                                            backup_original_data_ex[i] =
                                                (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[m].Cells[j].Value)
                                                * 1000.0f + 5.0f) / 10.0f);
                                        }
                                    }

                                    i++;
                                }
                            }

                        }
                    }
                    catch (Exception)
                    {
                        Modbus_Poll.modbus.modbusStatus = "";
                        Ctrl_Profile.ctrl.ctrlStatus = "Invalid Calib Data";
                        updateStatusLabel();
                        return;
                    }

                    // Both writes are attempted separately, so a failed base-table write does not
                    // stop the extended write. The status reports OK only if both succeed.
                    bool table_written = Modbus_Poll.modbus.WriteUInt16(
                        Ctrl_Profile.ctrl.unitTargetStationID,
                        (int)Info_ADR.FACTORY_TBL_FLOW_DATA_1,
                        (ushort)backup_original_data.Length,
                        backup_original_data);

                    // When factoryCalibDataEx is off, the extended write is skipped and counted as
                    // successful.
                    bool table_ex_written = Ctrl_Profile.ctrl.factoryCalibDataEx ?
                        Modbus_Poll.modbus.WriteUInt16(
                            Ctrl_Profile.ctrl.unitTargetStationID,
                            (int)Info_ADR.FACTORY_TBL_FLOW_DATA_1_EX,
                            (ushort)backup_original_data_ex.Length,
                            backup_original_data_ex) : true;

                    // If the unlock fails, no status is set and the label is not updated.
                    if (table_written && table_ex_written)
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Data OK";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Data FAIL";
                    }
                    updateStatusLabel();
                }

            }
            else
            { //Cancel Command
                // Cancel rebuilds the table for OriginalDataGroup rows and then blanks both
                // columns of each row. Extended rows beyond that are not blanked here.
                InitInformationTable(OriginalDataGroup);
                for (int ch = 0; ch < OriginalDataGroup; ch++)
                {
                    OriginalDataGrid.Rows[ch].Cells[0].Value = "";
                    OriginalDataGrid.Rows[ch].Cells[1].Value = "";
                }
            }
        }

        /// <summary>
        /// Runs one of four maintenance actions, chosen by button_Re_Operation.StateIndex. Nothing
        /// happens while the port is closed, and any other index only refreshes the status label.
        /// </summary>
        private void button_Re_Operation_Click(object sender, System.EventArgs e)
        {
            if (Modbus_Poll.modbus.IsOpen())
            {
                switch (button_Re_Operation.StateIndex)
                {
                    case 0: // Re Calibration

                        // Re-calibration restarts the meter CPU without unlocking the factory
                        // registers first.
                        if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(
                            (int)Info_ADR.RESTART_CPU,
                            1))
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Re Calibration OK";
                            Modbus_Poll.modbus.modbusStatus = " ";
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Re Calibration FAIL";
                            Modbus_Poll.modbus.modbusStatus = " ";
                        }

                        break;
                    case 1: // Reset Max Flow Velocity
                        // If the unlock fails in this case, or in case 2, ctrlStatus keeps its
                        // previous text.
                        if (Ctrl_Profile.ctrl.fts_factory_unlock())
                        {
                            if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                                (int)Info_ADR.DB_MAX_FLOW_PERMIT, 0))
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Max Flow Velocity OK";
                                Modbus_Poll.modbus.modbusStatus = " ";
                            }
                            else
                            {
                                Ctrl_Profile.ctrl.ctrlStatus =
                                    "Reset Max Flow Velocity FAIL";
                                Modbus_Poll.modbus.modbusStatus = " ";
                            }
                        }
                        break;

                    case 2: // Manual Set Max Flow Velocity
                        // Manual entry is offered only when either temperature compensation group
                        // is visible. Otherwise the user gets a "not supported" message.
                        if ( groupBoxFatTempComp.Visible || groupBoxFatTempComp2.Visible)
                        {
                            Ctrl_Profile.ctrl.calInputTitle = "Manual Set Maximum Flow";
                            Ctrl_Profile.ctrl.calInputQuantity[0] = "Please Input Maximum Flow";
                            Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "m/s";
                            Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                            Ctrl_Profile.ctrl.calInputQuantityUnit[1] = "";

                            UI01.Calib.FormInput form_input = new UI01.Calib.FormInput();
                            // The modal FormInput dialog reads the calInput* prompt fields set
                            // above and leaves its result in calCancel and calInputValue.
                            form_input.ShowDialog();

                            if (Ctrl_Profile.ctrl.calCancel == false)
                            {
                                // Convert.ToInt16 requires the entered value to convert to a
                                // short. This conversion is not inside a try block.
                                short max_flow =
                                    Convert.ToInt16(Ctrl_Profile.ctrl.calInputValue[0]);

                                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                                {
                                    if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                                        (int)Info_ADR.DB_MAX_FLOW_PERMIT, max_flow))
                                    {
                                        Ctrl_Profile.ctrl.ctrlStatus = "Set Max Flow Velocity OK";
                                        Modbus_Poll.modbus.modbusStatus = " ";
                                    }
                                    else
                                    {
                                        Ctrl_Profile.ctrl.ctrlStatus =
                                            "Set Max Flow Velocity FAIL";
                                        Modbus_Poll.modbus.modbusStatus = " ";
                                    }
                                }
                            }
                            else
                            {
                                // This status is shown when the dialog was cancelled.
                                Ctrl_Profile.ctrl.ctrlStatus = "Invalid Max Flow Velocity";
                                Modbus_Poll.modbus.modbusStatus = " ";
                            }
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Function Is Not Support";
                            Modbus_Poll.modbus.modbusStatus = " ";
                            System.Windows.Forms.MessageBox.Show(
                                "Function is not support.",
                                "Invalid Input",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                        break;

                    case 3: // Reset Compensation Zero
                        // Case 3 sends a cold reset through ENG_UI_RESET_MODE without an explicit
                        // unlock. It sets ctrlStatus but not modbusStatus.
                        if (Ctrl_Profile.ctrl.fts_factory_command(
                            (int)Info_ADR.ENG_UI_RESET_MODE, 
                            (int)ENG_UI_MODE.COLD_RESET))
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset Compensation Zero DONE";
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset Compensation Zero FAIL";
                        }
                        break;
                }
                updateStatusLabel();
            }
        }

    }
}
