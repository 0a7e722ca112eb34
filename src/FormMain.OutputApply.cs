/*
 * Reads output channel settings from the form, checks them, turns them into fixed-point fields of
 * an OutputCfg entry, and writes them over Modbus to the station in
 * Ctrl_Profile.ctrl.unitTargetStationID. Each of the two apply handlers follows the same path:
 * stop if the port is closed, unlock, map the quantity and unit, run checks that may return before
 * any register write, then write the decimal-place word, the expansion words, the config block and
 * the unit register, and refresh the status label. OutputCfg, QuantityUnit,
 * legacy_comboBoxQuantity, QuantityChange and output_groups_index are shared form state that these
 * handlers read and update. The remaining handlers keep each channel's range list, level bounds
 * and enabled inputs in step with the voltage/current and alarm choices that the apply handlers
 * later read.
 */
using System;
using System.Windows.Forms;

namespace UI01
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Applies output channel 1. Checks can return early, but only before any register is
        /// written. After that the handler writes the decimal word at 142, the expansion words at
        /// 1184, the config block through fts_write_output_config with 82, and then the unit at
        /// 154. QuantityUnit changes only when both of the last two writes succeed.
        /// </summary>
        private void buttonOutputApply1_Click(object sender, EventArgs e)
        {
            // With no open port the handler sets an error status and returns before the unlock, so
            // the form and device state are left untouched.
            if (Ctrl_Profile.ctrl.portOpen == false)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
                updateStatusLabel();
                return;
            }
            // The unlock runs before any check, so it has already been sent even when a check
            // below returns without writing anything.
            Ctrl_Profile.ctrl.fts_factory_unlock();

            // Unit0 starts at the cached channel 1 unit and is passed by ref, so
            // output_quantity_ui_to_fw can replace it; legacy receives the selection code.
            Int16 Unit0 = QuantityUnit[0].Ch1_unit, legacy;
            output_quantity_ui_to_fw(comboBoxOutUnit1, comboBoxOutGroup1.SelectedIndex, out legacy, ref Unit0);
            // This is stored before the checks, so the new selection stays in
            // legacy_comboBoxQuantity[0] even if the user cancels below.
            legacy_comboBoxQuantity[0] = legacy;
            // With the alarm on, the switch points are checked; with it off, the analog measure
            // range is checked. This matches the inputs that checkBoxAlarmEnable1_CheckedChanged
            // leaves enabled.
            if (checkBoxAlarmEnable1.Checked == true)
            {
                // Equal points are rejected as well: upper 5.0 and lower 5.0 show the error and
                // nothing is written.
                if (numericUpDownSwitchUpper1.Value <= numericUpDownSwitchLower1.Value)
                {
                    MessageBox.Show("Invalid Alarm Point (Must Upper > Lower), Setting Not Written", "Data Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // An out-of-range value is only a warning: Yes carries on, and No returns before
                // any register write.
                if (output_MeasureRangeOutSide(numericUpDownSwitchUpper1.Value, legacy_comboBoxQuantity[0]))
                {
                    DialogResult result = MessageBox.Show("Upper Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                if (output_MeasureRangeOutSide(numericUpDownSwitchLower1.Value, legacy_comboBoxQuantity[0]))
                {
                    DialogResult result = MessageBox.Show("Lower Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
            }
            else
            {
                if (output_MeasureRangeOutSide(numericUpDownAnalogUpper1.Value, legacy_comboBoxQuantity[0]))
                {
                    DialogResult result = MessageBox.Show("Upper Measure Range Out of  Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                if (output_MeasureRangeOutSide(numericUpDownAnalogLower1.Value, legacy_comboBoxQuantity[0]))
                {
                    DialogResult result = MessageBox.Show("Lower Measure Range Out of Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
            }

            // This comparison must come before phyQuantity is overwritten below, otherwise it
            // would compare the new value with itself. QuantityChange is only ever set here, never
            // cleared.
            if ((OutputCfg[0].phyQuantity != legacy_comboBoxQuantity[0])
             || (QuantityUnit[0].Ch1_unit != Unit0))
            {
                QuantityChange = true;
            }
            // Slots 0 and 1 take the upper and lower measure-range words, and slots 2 and 3 take
            // the upper and lower switch points. Each slot is filled only on its expansion path
            // and otherwise stays zero.
            ushort[] buffer_span = new ushort[4];  //span // Decimal Format
            if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
            {
                // Index 1 receives the upper value's figure and index 0 the lower's, matching
                // their byte positions in dp_span.
                sbyte[] span_hundredths = new sbyte[2];
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                {
                    decimal_span_to_int_ex(numericUpDownAnalogUpper1.Value, ref buffer_span[0], ref OutputCfg[0].upperMeasureRange, ref span_hundredths[1]);
                    decimal_span_to_int_ex(numericUpDownAnalogLower1.Value, ref buffer_span[1], ref OutputCfg[0].lowerMeasureRange, ref span_hundredths[0]);
                }
                else
                {
                    decimal_span_to_int(numericUpDownAnalogUpper1.Value, ref OutputCfg[0].upperMeasureRange, ref span_hundredths[1]);
                    decimal_span_to_int(numericUpDownAnalogLower1.Value, ref OutputCfg[0].lowerMeasureRange, ref span_hundredths[0]);
                }
                // Puts the lower figure in the low byte and the upper figure in the high byte:
                // lower 1 and upper 2 give 0x0201, which is 513.
                ushort dp_span = (byte)span_hundredths[0]; dp_span |= (ushort)((ushort)span_hundredths[1] << 8);
                // Register 142 is written before the config block, so it stays written even if a
                // later write fails.
                Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 142, dp_span);
            }
            else
            {
                // The explicit decimal-to-Int16 cast drops the fraction (12.9 becomes 12) and
                // throws OverflowException outside -32768..32767.
                OutputCfg[0].upperMeasureRange = (Int16)numericUpDownAnalogUpper1.Value;
                OutputCfg[0].lowerMeasureRange = (Int16)numericUpDownAnalogLower1.Value;
            }
            // A checked Volt radio gives 0; otherwise (current) the field gets 1.
            OutputCfg[0].voltageOrCurrent = radioButtonVolt1.Checked ? (Int16)0 : (Int16)1;
            OutputCfg[0].upperOutRange = output_ui_to_analogOutRange(true, 1);
            OutputCfg[0].lowerOutRange = output_ui_to_analogOutRange(false, 1);
            OutputCfg[0].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(legacy_comboBoxQuantity[0]);
            OutputCfg[0].responseRate = (Int16)numericUpDownResponseRate1.Value;
            OutputCfg[0].alarmMode = checkBoxAlarmEnable1.Checked ? (Int16)1 : (Int16)0;
            // Runs after the mapping, so only the remainder is stored: 7 becomes 2 and 5 becomes
            // 0. C# % keeps the dividend's sign, so a negative index would stay negative.
            OutputCfg[0].phyQuantity = (Int16)(OutputCfg[0].phyQuantity % 5);
            if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
            {
                decimal_span_to_int_ex(numericUpDownSwitchUpper1.Value, ref buffer_span[2], ref OutputCfg[0].upperPoint);
                decimal_span_to_int_ex(numericUpDownSwitchLower1.Value, ref buffer_span[3], ref OutputCfg[0].lowerPoint);
            }
            else
            {
                // Without expansion the points are stored in tenths. Convert.ToInt16 rounds half
                // to even, so 12.34 gives 123 and 0.25 gives 2, and any value above 3276.7 throws
                // OverflowException.
                OutputCfg[0].upperPoint = Convert.ToInt16(numericUpDownSwitchUpper1.Value * 10);
                OutputCfg[0].lowerPoint = Convert.ToInt16(numericUpDownSwitchLower1.Value * 10);
            }
            // Levels are always stored in tenths whatever the expansion flag. Their input bounds
            // come from comboBoxAnalogRange1_SelectedIndexChanged.
            OutputCfg[0].upperLevel = Convert.ToInt16(numericUpDownLevelUpper1.Value * 10);
            OutputCfg[0].lowerLevel = Convert.ToInt16(numericUpDownLevelLower1.Value * 10);
            // Write Output Exp
            if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
            {
                // All four slots go out from 1184. Slots 0 and 1 are still zero here unless the
                // decimal-span path above also ran.
                Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1184, 4, buffer_span);
            }
            // fts_write_output_config receives 82 and the whole OutputCfg[0]. The unit write is
            // attempted only if this call returns true.
            if (Ctrl_Profile.ctrl.fts_write_output_config(82, OutputCfg[0]))
            {
                if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 154, Unit0))
                {
                    // The cached unit follows the device only after a successful write, so the
                    // comparison before the writes sees the last accepted unit on the next apply.
                    QuantityUnit[0].Ch1_unit = Unit0;
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT1 Config";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT1 Config Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write OUT1 Config Error";
            }
            // The group index is recorded on every path that reaches the writes, including the
            // failure statuses.
            output_groups_index[0] = comboBoxOutGroup1.SelectedIndex;
            updateStatusLabel();
        }
        /// <summary>
        /// Applies output channel 2 with the same pattern but different registers: 144 for
        /// decimals, 1192 for expansion, 106 for the config block and 156 for the unit. The content
        /// depends on unitOutput2Mode: 0 is handled like channel 1, 1 uses a scale table, and any
        /// other value uses relay-style points with delays. The decimal word and QuantityChange
        /// wait until the mode checks pass.
        /// </summary>
        private void buttonOutputApply2_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen == false)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
                updateStatusLabel();
                return;
            }
            Ctrl_Profile.ctrl.fts_factory_unlock();

            // Channel 2's unit is also kept in entry 0 of QuantityUnit, in Ch2_unit.
            Int16 Unit0 = QuantityUnit[0].Ch2_unit, legacy;
            output_quantity_ui_to_fw(comboBoxOutUnit2, comboBoxOutGroup2.SelectedIndex, out legacy, ref Unit0);
            legacy_comboBoxQuantity[1] = legacy;

            // Taken before phyQuantity is overwritten below, and set in QuantityChange only once
            // the data checks have passed.
            bool quantity_change = (OutputCfg[1].phyQuantity != legacy_comboBoxQuantity[1])
             || (QuantityUnit[0].Ch2_unit != Unit0);

            ushort[] buffer_span = new ushort[4];  //span // Decimal Format
            ushort dp_span = 0;
            // The measure range is converted into OutputCfg[1] before the mode checks, so an early
            // return still leaves these new values in OutputCfg[1], unwritten.
            if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
            {
                sbyte[] span_hundredths = new sbyte[2];
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                {
                    decimal_span_to_int_ex(numericUpDownAnalogUpper2.Value, ref buffer_span[0], ref OutputCfg[1].upperMeasureRange, ref span_hundredths[1]);
                    decimal_span_to_int_ex(numericUpDownAnalogLower2.Value, ref buffer_span[1], ref OutputCfg[1].lowerMeasureRange, ref span_hundredths[0]);
                }
                else
                {
                    decimal_span_to_int(numericUpDownAnalogUpper2.Value, ref OutputCfg[1].upperMeasureRange, ref span_hundredths[1]);
                    decimal_span_to_int(numericUpDownAnalogLower2.Value, ref OutputCfg[1].lowerMeasureRange, ref span_hundredths[0]);
                }
                // Same packing as channel 1, with lower in the low byte and upper in the high
                // byte. It is held back until the write after the mode checks.
                dp_span = (byte)span_hundredths[0]; dp_span |= (ushort)((ushort)span_hundredths[1] << 8);
            }
            else
            {
                OutputCfg[1].upperMeasureRange = (Int16)numericUpDownAnalogUpper2.Value;
                OutputCfg[1].lowerMeasureRange = (Int16)numericUpDownAnalogLower2.Value;
            }

            // Mode 0 repeats channel 1's alarm and range checks, but takes the output range from
            // the pulse inputs instead of the volt/current radios.
            if (Ctrl_Profile.ctrl.unitOutput2Mode == 0)
            {
                if (checkBoxAlarmEnable2.Checked == true)
                {
                    // Equal points are rejected here too, and the handler returns before anything
                    // is written.
                    if (numericUpDownSwitchUpper2.Value <= numericUpDownSwitchLower2.Value)
                    {
                        MessageBox.Show("Invalid Alarm Point (Must Upper > Lower), Setting Not Written", "Data Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (output_MeasureRangeOutSide(numericUpDownSwitchUpper2.Value, legacy_comboBoxQuantity[1]))
                    {
                        DialogResult result = MessageBox.Show("Upper Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                            return;
                    }
                    if (output_MeasureRangeOutSide(numericUpDownSwitchLower2.Value, legacy_comboBoxQuantity[1]))
                    {
                        DialogResult result = MessageBox.Show("Lower Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                            return;
                    }
                }
                else
                {
                    if (output_MeasureRangeOutSide(numericUpDownAnalogUpper2.Value, legacy_comboBoxQuantity[1]))
                    {
                        DialogResult result = MessageBox.Show("Upper Measure Range Out of  Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                            return;
                    }
                    if (output_MeasureRangeOutSide(numericUpDownAnalogLower2.Value, legacy_comboBoxQuantity[1]))
                    {
                        DialogResult result = MessageBox.Show("Lower Measure Range Out of Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                            return;
                    }
                }
                //Write Output
                OutputCfg[1].voltageOrCurrent = 0;
                // In this mode the output range comes from the pulse controls, and
                // voltageOrCurrent is always 0.
                OutputCfg[1].upperOutRange = (Int16)numericUpDownPulseUpper2.Value;
                OutputCfg[1].lowerOutRange = (Int16)numericUpDownPulseLower2.Value;
                OutputCfg[1].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(legacy_comboBoxQuantity[1]);
                OutputCfg[1].responseRate = (Int16)numericUpDownResponseRate2.Value;
                OutputCfg[1].alarmMode = checkBoxAlarmEnable2.Checked ? (Int16)1 : (Int16)0;
                // Same modulo-5 step as channel 1, applied after the mapping.
                OutputCfg[1].phyQuantity = (Int16)(OutputCfg[1].phyQuantity % 5);
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                {
                    // In this mode the expansion words go to 1192 right away, before the decimal
                    // word and the config block.
                    decimal_span_to_int_ex(numericUpDownSwitchUpper2.Value, ref buffer_span[2], ref OutputCfg[1].upperPoint);
                    decimal_span_to_int_ex(numericUpDownSwitchLower2.Value, ref buffer_span[3], ref OutputCfg[1].lowerPoint);
                    //Write Output Exp
                    Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1192, 4, buffer_span);
                }
                else
                {
                    OutputCfg[1].upperPoint = Convert.ToInt16(numericUpDownSwitchUpper2.Value * 10);
                    OutputCfg[1].lowerPoint = Convert.ToInt16(numericUpDownSwitchLower2.Value * 10);
                }
                // Levels are stored in tenths, rounded half to even by Convert.ToInt16.
                OutputCfg[1].upperLevel = Convert.ToInt16(numericUpDownLevelUpper2.Value * 10);
                OutputCfg[1].lowerLevel = Convert.ToInt16(numericUpDownLevelLower2.Value * 10);
            }
            else if (Ctrl_Profile.ctrl.unitOutput2Mode == 1)//VOL
            {
                // In mode 1 the pulse inputs feed the points by truncating cast. upperOutRange and
                // lowerOutRange are not assigned, so they keep whatever OutputCfg[1] already held.
                OutputCfg[1].upperPoint = (Int16)numericUpDownPulseUpper2.Value;
                OutputCfg[1].lowerPoint = (Int16)numericUpDownPulseLower2.Value;
                // SelectedIndex is -1 when nothing is chosen, and is clamped to the first table
                // entry.
                int ch = comboBoxCh2Value_Vol_Table.SelectedIndex;
                if (ch < 0)
                    ch = 0;
                uint u32 = OutputUnitVol_xScale_Int32[ch];
                // The 32-bit table entry is split so that its low half goes to upperLevel and its
                // high half to lowerLevel: 0x00030001 gives upperLevel 1 and lowerLevel 3.
                OutputCfg[1].upperLevel = (Int16)(u32 & 0xFFFF);
                OutputCfg[1].lowerLevel = (Int16)(u32 >> 16);
                // The alarm is forced off in this mode whatever the checkbox shows.
                OutputCfg[1].alarmMode = 0;
                OutputCfg[1].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(legacy_comboBoxQuantity[1]);
                OutputCfg[1].phyQuantity = (Int16)(OutputCfg[1].phyQuantity % 5);
                OutputCfg[1].responseRate = (Int16)numericUpDownResponseRate2.Value;
                // The unit combo's index is stored as voltageOrCurrent; with no selection this is
                // -1.
                OutputCfg[1].voltageOrCurrent = Convert.ToInt16(comboBoxCh2Unit_Vol.SelectedIndex);
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                {
                    // Only two words go out, slots 0 and 1 (measure range), since the switch
                    // points are not converted in this mode.
                    Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1192, 2, buffer_span);
                }
            }
            else //REL
            {
                // In this mode the points are checked whatever the alarm checkbox says, and there
                // is no out-of-range confirmation.
                if (numericUpDownSwitchUpper2.Value <= numericUpDownSwitchLower2.Value)
                {
                    MessageBox.Show("Invalid Alarm Point (Must Upper > Lower), Setting Not Written", "Data Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                OutputCfg[1].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(legacy_comboBoxQuantity[1]);
                OutputCfg[1].phyQuantity = (Int16)(OutputCfg[1].phyQuantity % 5);
                OutputCfg[1].responseRate = (Int16)numericUpDownResponseRate2.Value;
                // The polarity combo's index goes into voltageOrCurrent; with no selection this is
                // -1.
                OutputCfg[1].voltageOrCurrent = Convert.ToInt16(comboBoxCh2AlarmPolarity.SelectedIndex);
                if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                {
                    decimal_span_to_int_ex(numericUpDownSwitchUpper2.Value, ref buffer_span[2], ref OutputCfg[1].upperPoint);
                    decimal_span_to_int_ex(numericUpDownSwitchLower2.Value, ref buffer_span[3], ref OutputCfg[1].lowerPoint);
                    //Write Output Exp
                    Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 1192, 4, buffer_span);
                }
                else
                {
                    OutputCfg[1].upperPoint = Convert.ToInt16(numericUpDownSwitchUpper2.Value * 10);
                    OutputCfg[1].lowerPoint = Convert.ToInt16(numericUpDownSwitchLower2.Value * 10);
                }
                // The delay inputs are stored as whole numbers, rounded half to even, not in
                // tenths. alarmMode and the output range are not assigned here, so they keep their
                // earlier values.
                OutputCfg[1].upperLevel = Convert.ToInt16(numericUpDownDelayOn2.Value);
                OutputCfg[1].lowerLevel = Convert.ToInt16(numericUpDownDelayOff2.Value);
            }
            // The mode checks above have passed: the decimal places go out with the block.
            if (quantity_change)
                QuantityChange = true;
            // Reached only after every mode check has passed. With expansion enabled, the 1192
            // words have already gone out before this.
            if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 144, dp_span);
            // The config block goes to 106, and the unit at 156 is written only if that succeeds.
            if (Ctrl_Profile.ctrl.fts_write_output_config(106, OutputCfg[1]))
            {
                if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 156, Unit0))
                {
                    // As with channel 1, the cache changes only after both writes succeed.
                    QuantityUnit[0].Ch2_unit = Unit0;
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT2 Config";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT2 Config Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write OUT2 Config Error";
            }
            // Recorded whatever the write result.
            output_groups_index[1] = comboBoxOutGroup2.SelectedIndex;
            updateStatusLabel();
        }

        #region Output
        /// <summary>
        /// Sets both level inputs' bounds from the voltage or current tables, chosen by the radio.
        /// SelectedIndex must be a valid index into the chosen tables.
        /// </summary>
        private void comboBoxAnalogRange1_SelectedIndexChanged(object sender, EventArgs e)
        {
            short min;
            short max;
            if (radioButtonVolt1.Checked)
            {
                min = voltage_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                max = voltage_ranges_max[comboBoxAnalogRange1.SelectedIndex];
            }
            else
            {
                min = current_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                max = current_ranges_max[comboBoxAnalogRange1.SelectedIndex];
            }
            // NumericUpDown pulls the other bound along when the two would cross and clamps Value,
            // so the final range is min..max whenever min ≤ max. For example, going from 4..20 to
            // 0..3: setting Maximum to 3 drags Minimum to 3, then Minimum becomes 0, giving 0..3.
            numericUpDownLevelUpper1.Maximum = max;
            numericUpDownLevelUpper1.Minimum = min;
            numericUpDownLevelLower1.Maximum = max;
            numericUpDownLevelLower1.Minimum = min;
        }

        /// <summary>
        /// Channel 2 counterpart; the level values it bounds are later multiplied by 10 in mode 0.
        /// </summary>
        private void comboBoxAnalogRange2_SelectedIndexChanged(object sender, EventArgs e)
        {
            short min;
            short max;
            if (radioButtonVolt2.Checked)
            {
                min = voltage_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                max = voltage_ranges_max[comboBoxAnalogRange2.SelectedIndex];
            }
            else
            {
                min = current_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                max = current_ranges_max[comboBoxAnalogRange2.SelectedIndex];
            }
            numericUpDownLevelUpper2.Maximum = max;
            numericUpDownLevelUpper2.Minimum = min;
            numericUpDownLevelLower2.Maximum = max;
            numericUpDownLevelLower2.Minimum = min;
        }

        /// <summary>
        /// Acts only when this radio becomes checked, so the matching event from the radio being
        /// unchecked does nothing. It rebuilds the range list and selects the entry that matches
        /// OutputCfg[0]'s stored output range.
        /// </summary>
        private void radioButtonVolt1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonVolt1.Checked)
            {
                // Clearing leaves SelectedIndex at -1, so the assignment below counts as a change
                // and raises SelectedIndexChanged, which lets the level bounds update.
                comboBoxAnalogRange1.Items.Clear();
                foreach (string s in voltage_ranges)
                {
                    comboBoxAnalogRange1.Items.Add(s);
                }
                comboBoxAnalogRange1.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[0].lowerOutRange, OutputCfg[0].upperOutRange, 1);
            }
        }

        /// <summary>
        /// Channel 2 voltage list, selected from OutputCfg[1]'s stored output range with channel
        /// argument 2.
        /// </summary>
        private void radioButtonVolt2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonVolt2.Checked)
            {
                comboBoxAnalogRange2.Items.Clear();
                foreach (string s in voltage_ranges)
                {
                    comboBoxAnalogRange2.Items.Add(s);
                }

                comboBoxAnalogRange2.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[1].lowerOutRange, OutputCfg[1].upperOutRange, 2);
            }
        }

        /// <summary>
        /// Same rebuild with the current list, so the list always matches the checked radio.
        /// </summary>
        private void radioButtonCurr1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCurr1.Checked)
            {
                comboBoxAnalogRange1.Items.Clear();
                foreach (string s in current_ranges)
                {
                    comboBoxAnalogRange1.Items.Add(s);
                }
                comboBoxAnalogRange1.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[0].lowerOutRange, OutputCfg[0].upperOutRange, 1);
            }
        }

        /// <summary>
        /// Channel 2 current list, built the same way.
        /// </summary>
        private void radioButtonCurr2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCurr2.Checked)
            {
                comboBoxAnalogRange2.Items.Clear();
                foreach (string s in current_ranges)
                {
                    comboBoxAnalogRange2.Items.Add(s);
                }
                comboBoxAnalogRange2.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[1].lowerOutRange, OutputCfg[1].upperOutRange, 2);
            }
        }

        /// <summary>
        /// Keeps the enabled inputs in step with the apply checks: with the alarm on, the switch
        /// points and levels are editable and the measure range is locked, and the reverse when
        /// off. Disabled inputs keep their values, and apply still reads and converts them.
        /// </summary>
        private void checkBoxAlarmEnable1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAlarmEnable1.Checked == true)
            {
                //disable
                numericUpDownAnalogUpper1.Enabled = false;
                numericUpDownAnalogLower1.Enabled = false;
                //Enable
                numericUpDownSwitchUpper1.Enabled = true;
                numericUpDownSwitchLower1.Enabled = true;
                numericUpDownLevelUpper1.Enabled = true;
                numericUpDownLevelLower1.Enabled = true;
            }
            else
            {
                numericUpDownAnalogUpper1.Enabled = true;
                numericUpDownAnalogLower1.Enabled = true;

                numericUpDownSwitchUpper1.Enabled = false;
                numericUpDownSwitchLower1.Enabled = false;
                numericUpDownLevelUpper1.Enabled = false;
                numericUpDownLevelLower1.Enabled = false;
            }
        }

        /// <summary>
        /// Same toggle for channel 2. It does not look at unitOutput2Mode, although only mode 0
        /// reads this checkbox when applying.
        /// </summary>
        private void checkBoxAlarmEnable2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAlarmEnable2.Checked == true)
            {
                //disable
                numericUpDownAnalogUpper2.Enabled = false;
                numericUpDownAnalogLower2.Enabled = false;
                //Enable
                numericUpDownSwitchUpper2.Enabled = true;
                numericUpDownSwitchLower2.Enabled = true;
                numericUpDownLevelUpper2.Enabled = true;
                numericUpDownLevelLower2.Enabled = true;
            }
            else
            {
                numericUpDownAnalogUpper2.Enabled = true;
                numericUpDownAnalogLower2.Enabled = true;
                numericUpDownSwitchUpper2.Enabled = false;
                numericUpDownSwitchLower2.Enabled = false;
                numericUpDownLevelUpper2.Enabled = false;
                numericUpDownLevelLower2.Enabled = false;
            }
        }

        private void comboBoxQuantity2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
