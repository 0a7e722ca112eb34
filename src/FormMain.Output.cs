/*
 * Maps each analog output's physical quantity and unit between the device's Modbus registers and
 * the form's group and unit combo boxes. It also reads output configuration into the controls and
 * handles the log, export and decimal-place buttons. Two mappings run in opposite directions:
 * output_quantity_fw_to_ui turns a firmware quantity and unit code into a group and list index,
 * and the output_quantity_ui_to_fw overloads turn a group and index back into codes or fill a unit
 * combo for a group. Every mapping branches on unitEnableCMM, whose tables add volume code 5 and
 * move both temperature codes up by one. Selection handlers write changed codes to the device and
 * cache the chosen unit per output and group in unitOutputGroupsUnit, which
 * output_quantity_ui_load_fw prefers over the unit register.
 */
#region Application Library
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Timers;
#endregion

namespace UI01
{
    public partial class FormMain : Form
    {
        //--------------------------------Outout UI--Begin-------------------

        private bool output_quantity_ui_load_fw(ComboBox obj, int group, ref short unit)
        {
            // Finds the unit a unit combo should show for a group and returns false when none is
            // found. The register is read before the cache is checked, so a failed read returns
            // false even when a cached unit exists. A cached unit in unitOutputGroupsUnit wins
            // over the register; otherwise the register nibble must be a code valid for the group.
            // The CMM and Normal branches differ only in their valid code sets.
            int comboUnitIndex;
            if (Ctrl_Profile.ctrl.unitEnableCMM == true)
            {
                // CMM 
                ushort getRegisters = 0;
                // The register is read as two bytes of unit codes: the low byte for the first
                // output's combo and the high byte for the second. Within a byte, the low nibble
                // is used for velocity and volume and bits 4 to 7 for temperature.
                bool modbusState = Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41138, ref getRegisters);
                if (modbusState == false)
                {
                    return false;
                }

                short unit_temp;
                // Only comboBoxOutUnit2 selects the second output; any other combo is treated as
                // the first. Shifting right by eight moves the high byte down so the masks below
                // apply to it, e.g. 0x6301 becomes 0x0063.
                if (obj == comboBoxOutUnit2)
                {
                    getRegisters = (ushort)(getRegisters >> 8);
                    comboUnitIndex = 1;
                }
                else
                {
                    comboUnitIndex = 0;
                }

                // -1 marks a group with no cached unit. The unit combo SelectedIndexChanged
                // handlers store a unit here, so a user's choice is returned in place of the
                // register value.
                if (Ctrl_Profile.ctrl.unitOutputGroupsUnit[comboUnitIndex, group] != -1)
                {
                    unit = Ctrl_Profile.ctrl.unitOutputGroupsUnit[comboUnitIndex, group];
                    return true;
                }
                else
                {
                    if (group == 0)
                    {
                        // velocity
                        unit_temp = (short)(getRegisters & 0x0F);
                        // Velocity accepts codes 0, 1 and 3, because code 2 is a volume code in
                        // the ui_group table of output_quantity_fw_to_ui. With 0x63 from the
                        // second output, the low nibble 3 passes.
                        short[] setting_comboBoxOutQuantity = { 0, 1, 3 };
                        if (is_in_set(unit_temp, setting_comboBoxOutQuantity) == true)
                        {
                            unit = unit_temp;
                            return true;
                        }
                    }
                    else if (group == 1)
                    {
                        // volume
                        unit_temp = (short)(getRegisters & 0x0F);
                        short[] setting_comboBoxOutQuantity = { 2, 4, 5 };
                        if (is_in_set(unit_temp, setting_comboBoxOutQuantity) == true)
                        {
                            unit = unit_temp;
                            return true;
                        }

                    }
                    else if (group == 2)
                    {
                        // Temperature
                        unit_temp = (short)(getRegisters & 0xF0);
                        // Masking with 0xF0 and then shifting by four yields bits 4 to 7, e.g.
                        // 0x63 gives 6, which lies in the CMM range 6 to 7. For the first output
                        // the unshifted register is masked, so bits 4 to 7 of its low byte are
                        // used.
                        unit_temp = (short)(unit_temp >> 4);
                        if ((unit_temp >= 6) && (unit_temp <= 7))
                        {
                            unit = unit_temp;
                            return true;
                        }
                    }

                    // A code outside the group's set, or a group above 2, leaves unit untouched
                    // and returns false, and the callers then fall back to a default code.
                    return false;
                }
            }
            else
            {
                // Normal
                ushort getRegisters = 0;
                bool modbusState = Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41138, ref getRegisters);
                if (modbusState == false)
                {
                    return false;
                }

                short unit_temp;
                if (obj == comboBoxOutUnit2)
                {
                    getRegisters = (ushort)(getRegisters >> 8);
                    comboUnitIndex = 1;
                }
                else
                {
                    comboUnitIndex = 0;
                }

                if (Ctrl_Profile.ctrl.unitOutputGroupsUnit[comboUnitIndex, group] != -1)
                {
                    unit = Ctrl_Profile.ctrl.unitOutputGroupsUnit[comboUnitIndex, group];
                    return true;
                }
                else
                {
                    if (group == 0)
                    {
                        // velocity
                        unit_temp = (short)(getRegisters & 0x0F);
                        short[] setting_comboBoxOutQuantity = { 0, 1, 3 };
                        if (is_in_set(unit_temp, setting_comboBoxOutQuantity) == true)
                        {
                            unit = unit_temp;
                            return true;
                        }
                    }
                    else if (group == 1)
                    {
                        // volume
                        unit_temp = (short)(getRegisters & 0x0F);
                        // Without CMM the volume set lacks code 5, so a register nibble of 5 is
                        // rejected here.
                        short[] setting_comboBoxOutQuantity = { 2, 4 };
                        if (is_in_set(unit_temp, setting_comboBoxOutQuantity) == true)
                        {
                            unit = unit_temp;
                            return true;
                        }

                    }
                    else if (group == 2)
                    {
                        // Temperature
                        unit_temp = (short)(getRegisters & 0xF0);
                        unit_temp = (short)(unit_temp >> 4);
                        // Normal temperature codes are 5 and 6, one below the CMM pair, so a high
                        // nibble of 6 passes here but 7 fails.
                        if ((unit_temp >= 5) && (unit_temp <= 6))
                        {
                            unit = unit_temp;
                            return true;
                        }
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Prepares a unit combo for a group and reports the firmware quantity code and unit for
        /// it. If the combo already lists the group's units, the unit comes from the current
        /// selection. Otherwise the list is replaced, and unit is set only if something had been
        /// selected before. Velocity and volume both report quantity 0 and temperature reports 1.
        /// Groups 3, 4 and anything higher hide the combo and report quantities 2, 3 and 4 with
        /// unit 0.
        /// </summary>
        private void output_quantity_ui_to_fw(ComboBox control, int group, out short quantity, ref short unit)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM == true)
            {
                // CMM 
                try
                {
                    if (group == 0)
                    {
                        // velocity
                        if (combobox_items_is_match(control, output_velocity_units) == true)
                        {
                            short[] quantity_units = { 0, 1, 3 };
                            control.Visible = true;
                            quantity = 0;
                            // With SelectedIndex -1 this indexing throws, and the catch below
                            // resets the combo to the velocity list with quantity 0 and unit 0.
                            unit = quantity_units[control.SelectedIndex];
                        }
                        else
                        {
                            // Captured before Items.Clear, which resets SelectedIndex to -1. A
                            // combo that had no selection keeps the unit the caller passed in by
                            // ref.
                            bool item_load_again = control.SelectedIndex != -1;
                            control.Visible = true;
                            control.Items.Clear();
                            for (int idx = 0; idx < output_velocity_units.Length; idx++)
                            {
                                control.Items.Add(output_velocity_units[idx]);
                            }

                            quantity = 0;
                            if (item_load_again == true)
                            {
                                // With CMM the cached or register unit is looked up for the
                                // rebuilt combo, falling back to velocity code 0 when that lookup
                                // returns false.
                                if (!output_quantity_ui_load_fw(control, group, ref unit))
                                {
                                    unit = 0;
                                }
                            }
                        }
                    }
                    else if (group == 1)
                    {
                        // volume
                        if (combobox_items_is_match(control, output_volume_units) == true)
                        {
                            short[] quantity_units = { 2, 4, 5 };
                            control.Visible = true;
                            quantity = 0;
                            unit = quantity_units[control.SelectedIndex];

                        }
                        else
                        {
                            bool item_load_again = control.SelectedIndex != -1;
                            control.Visible = true;
                            control.Items.Clear();
                            for (int idx = 0; idx < output_volume_units.Length; idx++)
                            {
                                control.Items.Add(output_volume_units[idx]);
                            }

                            quantity = 0;
                            if (item_load_again == true)
                            {
                                if (!output_quantity_ui_load_fw(control, group, ref unit))
                                {
                                    // Volume falls back to code 2, the first entry of its unit
                                    // table.
                                    unit = 2;
                                }
                            }
                        }
                    }
                    else if (group == 2)
                    {
                        if (combobox_items_is_match(control, output_temperature_units) == true)
                        {
                            control.Visible = true;
                            quantity = 1;
                            // Temperature codes are consecutive, so the list index is added to
                            // setting_lcm_unit_Temp_DegCelsius; index 1 gives the code one above
                            // it.
                            unit = (short)(control.SelectedIndex + setting_lcm_unit_Temp_DegCelsius);
                        }
                        else
                        {
                            bool item_load_again = control.SelectedIndex != -1;
                            control.Visible = true;
                            control.Items.Clear();
                            for (int idx = 0; idx < output_temperature_units.Length; idx++)
                            {
                                control.Items.Add(output_temperature_units[idx]);
                            }

                            quantity = 1;
                            if (item_load_again == true)
                            {
                                if (!output_quantity_ui_load_fw(control, group, ref unit))
                                {
                                    // Falls back to the first temperature code when no cached or
                                    // register unit is valid.
                                    unit = (short)setting_lcm_unit_Temp_DegCelsius;
                                }
                            }
                        }
                    }
                    else if (group == 3)
                    {
                        // Groups without selectable units hide the combo. Quantity codes 2, 3 and
                        // 4 match the press, density and humidity branches of
                        // output_quantity_fw_to_ui, which map them back to groups 3, 4 and 5.
                        control.Visible = false;
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        control.Visible = false;
                        quantity = 3;
                        unit = 0;
                    }
                    else
                    {
                        control.Visible = false;
                        quantity = 4;
                        unit = 0;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception in the branches above lands here and leaves the combo visible
                    // with velocity units, quantity 0 and unit 0, so both parameters are always
                    // assigned.
                    control.Visible = true;
                    control.Items.Clear();
                    for (int idx = 0; idx < output_velocity_units.Length; idx++)
                    {
                        control.Items.Add(output_velocity_units[idx]);
                    }
                    quantity = 0;
                    unit = 0;
                }
            }
            else
            {
                // Normal
                try
                {
                    if (group == 0)
                    {
                        // velocity
                        if (combobox_items_is_match(control, output_velocity_units) == true)
                        {
                            short[] quantity_units = { 0, 1, 3 };
                            control.Visible = true;
                            quantity = 0;
                            unit = quantity_units[control.SelectedIndex];

                        }
                        else
                        {
                            bool item_load_again = control.SelectedIndex != -1;
                            control.Visible = true;
                            control.Items.Clear();
                            for (int idx = 0; idx < output_velocity_units.Length; idx++)
                            {
                                control.Items.Add(output_velocity_units[idx]);
                            }

                            quantity = 0;
                            if (item_load_again == true)
                            {
                                // Without CMM the register is not consulted; a combo that had a
                                // selection gets the group's first unit code, 0 for velocity.
                                unit = 0;

                            }
                        }
                    }
                    else if (group == 1)
                    {
                        // volume
                        if (combobox_items_is_match(control, output_volume_units) == true)
                        {
                            // The normal volume table holds only codes 2 and 4, so a selected
                            // index of 2 or more throws and reaches the catch.
                            short[] quantity_units = { 2, 4 };
                            control.Visible = true;
                            quantity = 0;
                            unit = quantity_units[control.SelectedIndex];

                        }
                        else
                        {
                            bool item_load_again = control.SelectedIndex != -1;
                            control.Visible = true;
                            control.Items.Clear();
                            for (int idx = 0; idx < output_volume_units.Length; idx++)
                            {
                                control.Items.Add(output_volume_units[idx]);
                            }

                            quantity = 0;
                            if (item_load_again == true)
                            {
                                unit = 2;

                            }
                        }
                    }
                    else if (group == 2)
                    {
                        if (combobox_items_is_match(control, output_temperature_units) == true)
                        {
                            control.Visible = true;
                            quantity = 1;
                            unit = (short)(control.SelectedIndex + setting_lcm_unit_Temp_DegCelsius);
                        }
                        else
                        {
                            bool item_load_again = control.SelectedIndex != -1;
                            control.Visible = true;
                            control.Items.Clear();
                            for (int idx = 0; idx < output_temperature_units.Length; idx++)
                            {
                                control.Items.Add(output_temperature_units[idx]);
                            }

                            quantity = 1;
                            if (item_load_again == true)
                            {
                                unit = (short)setting_lcm_unit_Temp_DegCelsius;
                            }
                        }
                    }
                    else if (group == 3)
                    {
                        control.Visible = false;
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        control.Visible = false;
                        quantity = 3;
                        unit = 0;
                    }
                    else
                    {
                        control.Visible = false;
                        quantity = 4;
                        unit = 0;
                    }
                }
                catch (System.Exception)
                {
                    control.Visible = true;
                    control.Items.Clear();
                    for (int idx = 0; idx < output_velocity_units.Length; idx++)
                    {
                        control.Items.Add(output_velocity_units[idx]);
                    }
                    quantity = 0;
                    unit = 0;
                }
            }
        }

        /// <summary>
        /// Table form of the mapping used by the unit combo handlers: group picks the tables and
        /// index picks the entry. An index outside a table throws, and the catch returns quantity 0
        /// and unit 0; a group above 5 returns the same pair. With CMM, group 1 index 2 gives
        /// quantity 0 and unit 5, while without CMM the same pair reaches the catch.
        /// </summary>
        private void output_quantity_ui_to_fw(int group, int index, out short quantity, out short unit)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM == true)
            {
                // CMM 
                try
                {
                    if (group == 0)
                    {
                        // velocity
                        short[] quantity_fw = { 0, 0, 0 };
                        short[] quantity_units = { 0, 1, 3 };
                        quantity = quantity_fw[index];
                        unit = quantity_units[index];
                    }
                    else if (group == 1)
                    {
                        // volume
                        short[] quantity_fw = { 0, 0, 0 };
                        short[] quantity_units = { 2, 4, 5 };
                        quantity = quantity_fw[index];
                        unit = quantity_units[index];
                    }
                    else if (group == 2)
                    {
                        // Temperature
                        short[] quantity_fw = { 1, 1 };
                        // Both temperature entries carry quantity 1; index 1 gives unit 7 here and
                        // unit 6 in the Normal branch.
                        short[] quantity_units = { 6, 7 };
                        quantity = quantity_fw[index];
                        unit = quantity_units[index];
                    }
                    else if (group == 3)
                    {
                        // Groups 3 to 5 have a single entry, so index is ignored for them.
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        quantity = 3;
                        unit = 0;
                    }
                    else if (group == 5)
                    {
                        quantity = 4;
                        unit = 0;
                    }
                    else
                    {
                        quantity = 0;
                        unit = 0;
                    }

                }
                catch (System.Exception)
                {
                    quantity = 0;
                    unit = 0;
                }
            }
            else
            {
                // Normal
                try
                {
                    if (group == 0)
                    {
                        // velocity
                        short[] quantity_fw = { 0, 0, 0 };
                        short[] quantity_units = { 0, 1, 3 };
                        quantity = quantity_fw[index];
                        unit = quantity_units[index];
                    }
                    else if (group == 1)
                    {
                        // volume
                        short[] quantity_fw = { 0, 0 };
                        short[] quantity_units = { 2, 4 };
                        quantity = quantity_fw[index];
                        unit = quantity_units[index];
                    }
                    else if (group == 2)
                    {
                        // Temperature
                        short[] quantity_fw = { 1, 1 };
                        short[] quantity_units = { 5, 6 };
                        quantity = quantity_fw[index];
                        unit = quantity_units[index];
                    }
                    else if (group == 3)
                    {
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        quantity = 3;
                        unit = 0;
                    }
                    else if (group == 5)
                    {
                        quantity = 4;
                        unit = 0;
                    }
                    else
                    {
                        quantity = 0;
                        unit = 0;
                    }

                }
                catch (System.Exception)
                {
                    quantity = 0;
                    unit = 0;
                }
            }
        }

        /// <summary>
        /// Reverses the table mapping above. For quantities 0 and 1 the unit code alone indexes
        /// ui_group and ui_index, so the quantity does not separate velocity, volume and
        /// temperature. Quantities 2 to 4 map to groups 3 to 5 at index 0. Any other quantity, or a
        /// unit outside the tables, gives group 0 and index 0.
        /// </summary>
        private void output_quantity_fw_to_ui(short quantity, short unit, out int group, out int index)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM == true)
            {
                // CMM 
                int[] ui_group = { 0, 0, 1, 0, 1, 1, 2, 2 };
                int[] ui_index = { 0, 1, 0, 2, 1, 2, 0, 1 };
                try
                {
                    if (quantity == 0)
                    {
                        // velocity
                        group = ui_group[unit];
                        index = ui_index[unit];
                    }
                    else if (quantity == 1)
                    {
                        // Temperature
                        group = ui_group[unit];
                        index = ui_index[unit];
                    }
                    else if (quantity == 2)
                    {
                        // press
                        group = 3;
                        index = 0;
                    }
                    else if (quantity == 3)
                    {
                        // Density
                        group = 4;
                        index = 0;
                    }
                    else if (quantity == 4)
                    {
                        // Humidity
                        group = 5;
                        index = 0;
                    }
                    else
                    {
                        group = 0;
                        index = 0;
                    }
                }
                catch (System.Exception)
                {
                    group = 0;
                    index = 0;
                }
            }
            else
            {
                // Normal
                int[] ui_group = { 0, 0, 1, 0, 1, 2, 2 };
                int[] ui_index = { 0, 1, 0, 2, 1, 0, 1 };
                try
                {
                    if (quantity == 0)
                    {
                        // velocity
                        group = ui_group[unit];
                        index = ui_index[unit];
                    }
                    else if (quantity == 1)
                    {
                        // Temperature
                        group = ui_group[unit];
                        index = ui_index[unit];
                    }
                    else if (quantity == 2)
                    {
                        // press
                        group = 3;
                        index = 0;
                    }
                    else if (quantity == 3)
                    {
                        // Density
                        group = 4;
                        index = 0;
                    }
                    else if (quantity == 4)
                    {
                        // Humidity
                        group = 5;
                        index = 0;
                    }
                    else
                    {
                        group = 0;
                        index = 0;
                    }
                }
                catch (System.Exception)
                {
                    group = 0;
                    index = 0;
                }
            }
        }


        /// <summary>
        /// While output_units_index_bypass[0] is set, the handler does nothing. Otherwise the
        /// selection is turned into codes and cached for the current group. Each code is written
        /// only when it differs from the copy held in OutputCfg or QuantityUnit, so reselecting the
        /// same unit sends nothing.
        /// </summary>
        private void comboBoxOutUnit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (output_units_index_bypass[0] == false)
            {
                short quantity;
                short unit;
                output_quantity_ui_to_fw(output_groups_index[0], comboBoxOutUnit1.SelectedIndex, out quantity, out unit);
                // The cache is updated before the writes and does not depend on their results, so
                // output_quantity_ui_load_fw returns this unit for the group from then on.
                Ctrl_Profile.ctrl.unitOutputGroupsUnit[0, output_groups_index[0]] = unit;

                if (OutputCfg[0].phyQuantity != quantity)
                {
                    OutputCfg[0].phyQuantity = quantity;
                    // 0x0058 is 88, six above the start address 82 passed to
                    // fts_read_output_config for this output; the second output's quantity
                    // register 0x0070, 112, is likewise six above its start of 106.
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0058, quantity);
                }
                if (QuantityUnit[0].Ch1_unit != unit)
                {
                    QuantityUnit[0].Ch1_unit = unit;
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x009A, unit);
                }
            }
        }

        /// <summary>
        /// Same flow for the second output. It writes registers 0x0070 and 0x009C and keeps its
        /// unit in Ch2_unit of the same QuantityUnit[0] entry.
        /// </summary>
        private void comboBoxOutUnit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (output_units_index_bypass[1] == false)
            {
                short quantity;
                short unit;
                output_quantity_ui_to_fw(output_groups_index[1], comboBoxOutUnit2.SelectedIndex, out quantity, out unit);
                Ctrl_Profile.ctrl.unitOutputGroupsUnit[1, output_groups_index[1]] = unit;

                if (OutputCfg[1].phyQuantity != quantity)
                {
                    OutputCfg[1].phyQuantity = quantity;
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0070, quantity);
                }
                if (QuantityUnit[0].Ch2_unit != unit)
                {
                    QuantityUnit[0].Ch2_unit = unit;
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x009C, unit);
                }
            }
        }

        #region Menu click event
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Setting LogEnable to true before calling button_Log_Click makes the toggle turn it
            // off, which closes the current log file. The toggle runs only with the port open,
            // so the flag is set only then.
            this.FirstEntry = true;
            if (Ctrl_Profile.ctrl.portOpen)
            {
                this.LogEnable = true;
                button_Log_Click(null, null);
            }
        }
        /// <summary>
        /// Writes an export file through plot_export_create_file, only while the port is open.
        /// timerDisplay stays stopped through the modal dialog and the export and is started again
        /// afterwards, also after a cancel.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen)
            {
                timerDisplay.Stop();

                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                dlgSave.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
                dlgSave.FilterIndex = 1;
                dlgSave.RestoreDirectory = true;
                dlgSave.CheckFileExists = false;

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    // ExcelFilePath is the same field the logger uses, so an export replaces the
                    // path last chosen for logging.
                    ExcelFilePath = dlgSave.FileName;
                    plot_export_create_file(ExcelFilePath);
                }

                timerDisplay.Start();
            }
        }

        /// <summary>
        /// Toggles logging while the port is open. Turning it on asks for a file and leaves
        /// LogEnable on only if plot_logger_create_file returns true, so a cancel or a failed
        /// create leaves logging off. Turning it off closes the file.
        /// </summary>
        private void button_Log_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen)
            {
                timerDisplay.Stop();

                LogEnable = !LogEnable;

                if (LogEnable == true)
                {
                    SaveFileDialog dlgSave = new SaveFileDialog();
                    dlgSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    dlgSave.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
                    dlgSave.FilterIndex = 1;
                    dlgSave.RestoreDirectory = true;
                    dlgSave.CheckFileExists = false;

                    if (dlgSave.ShowDialog() == DialogResult.OK)
                    {
                        ExcelFilePath = dlgSave.FileName;
                        LogEnable = plot_logger_create_file(ExcelFilePath);
                    }
                    else
                    {
                        LogEnable = false;
                    }
                }
                else
                {
                    plot_logger_close_file();
                }

                timerDisplay.Start();

                // Set after the dialog, so the label shows the final state, e.g. OFF after a
                // cancelled dialog.
                buttonLog.Text = "Log (" + (LogEnable == true ? "ON" : "OFF") + ")";
            }
        }

        private void comboBoxOutDecp1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The modulo keeps a non-negative index inside DisplayQuantityFormat2; with three
            // formats, index 4 would pick entry 1. The current value is redrawn at once in the new
            // format.
            OutputDisplayFormat[0] = DisplayQuantityFormat2[comboBoxOutDecp1.SelectedIndex % DisplayQuantityFormat2.Length];
            display_ch1(OutputValueNow[0]);
        }

        private void comboBoxOutDecp2_SelectedIndexChanged(object sender, EventArgs e)
        {
            OutputDisplayFormat[1] = DisplayQuantityFormat2[comboBoxOutDecp2.SelectedIndex % DisplayQuantityFormat2.Length];
            display_ch2(OutputValueNow[1]);
        }

        /// <summary>
        /// The span and switch limits of one output, OUT1 or OUT2.
        /// </summary>
        private void output_span_limits(NumericUpDown AnalogUpper, NumericUpDown AnalogLower, NumericUpDown SwitchUpper, NumericUpDown SwitchLower)
        {
            // Assigning a NumericUpDown value outside its Minimum and Maximum throws, so these
            // limits must be set before the read routines assign values. Expansion span allows
            // ±65535.9 for all four controls. Otherwise analog limits are the signed 16-bit range
            // and switch limits are that range divided by ten, matching the tenths in which switch
            // points are stored.
            if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
            {
                AnalogUpper.Maximum = 65535.9m;
                AnalogLower.Maximum = 65535.9m;
                SwitchUpper.Maximum = 65535.9m;
                SwitchLower.Maximum = 65535.9m;
                AnalogUpper.Minimum = -65535.9m;
                AnalogLower.Minimum = -65535.9m;
                SwitchUpper.Minimum = -65535.9m;
                SwitchLower.Minimum = -65535.9m;
            }
            else
            {
                AnalogUpper.Maximum = 32767;
                AnalogLower.Maximum = 32767;
                SwitchUpper.Maximum = 3276.7m;
                SwitchLower.Maximum = 3276.7m;
                AnalogUpper.Minimum = -32768;
                AnalogLower.Minimum = -32768;
                SwitchUpper.Minimum = -3276.8m;
                SwitchLower.Minimum = -3276.8m;
            }
        }

        /// <summary>
        /// Reads the first output's configuration block at address 82 into OutputCfg[0] and fills
        /// the output 1 controls from it. Extra span, decimal and unit registers are read as the
        /// unit's flags require. An exception while filling the controls only sets ctrlStatus,
        /// while a failed block read stops polling and closes the Modbus port.
        /// </summary>
        private void output1_read_config()
        {
            output_span_limits(numericUpDownAnalogUpper1, numericUpDownAnalogLower1, numericUpDownSwitchUpper1, numericUpDownSwitchLower1);

            // Wide level limits are set before the level values are assigned and are narrowed
            // later, once the dip switch or the selected range is known.
            numericUpDownLevelUpper1.Maximum = 20;
            numericUpDownLevelUpper1.Minimum = 0;
            numericUpDownLevelLower1.Maximum = 20;
            numericUpDownLevelLower1.Minimum = 0;

            if (Ctrl_Profile.ctrl.fts_read_output_config(82, ref OutputCfg[0]) == true)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read OUT1 Config";

                try
                {
                    // General
                    if (OutputCfg[0].voltageOrCurrent == 0)
                    {
                        radioButtonVolt1.Checked = true;
                    }
                    else
                    {
                        radioButtonCurr1.Checked = true;
                    }
                    // output_analogOutRange_to_idx checks the radio buttons, so they are set
                    // first. A range not in the tables shows as entry 0.
                    comboBoxAnalogRange1.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[0].lowerOutRange, OutputCfg[0].upperOutRange, 1);

                    ushort[] getRegisters = { 0, 0, 0, 0 };
                    // The four registers are the high words of upper range, lower range, upper
                    // point and lower point in that order. The spans and the switch points below
                    // both use them, so they are read whenever expansion span is on.
                    if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                        Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x04A0, 4, ref getRegisters);
                    if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                    {
                        ushort dp_span = 0;
                        // dp_span holds a signed hundredths byte for each span end: the high byte
                        // for the upper range and the low byte for the lower range.
                        Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x008E, ref dp_span);
                        double value;
                        double minnum;
                        if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                        {
                            value = 0;
                            minnum = 0;
                            byte[] dataValLH = new byte[2];
                            dataValLH[0] = (byte)((dp_span >> 0) & 0xFF);
                            dataValLH[1] = (byte)((dp_span >> 8) & 0xFF);
                            // Joins high word, low word and hundredths; high word 1, low word
                            // -31072 (0x86A0) and 25 give 0x186A0 plus 0.25, which is 100000.25.
                            decimal_int_to_span_ex(ref value, getRegisters[0], OutputCfg[0].upperMeasureRange, (sbyte)dataValLH[1]);
                            decimal_int_to_span_ex(ref minnum, getRegisters[1], OutputCfg[0].lowerMeasureRange, (sbyte)dataValLH[0]);
                        }
                        else
                        {
                            value = 0;
                            minnum = 0;
                            byte[] dataValLH = new byte[2];
                            dataValLH[0] = (byte)((dp_span >> 0) & 0xFF);
                            dataValLH[1] = (byte)((dp_span >> 8) & 0xFF);
                            // Without expansion the measure range word is the integer part, e.g.
                            // 12 with a byte of 50 gives 12.5, and -3 with -75 gives -3.75.
                            decimal_int_to_span(ref value, OutputCfg[0].upperMeasureRange, (sbyte)dataValLH[1]);
                            decimal_int_to_span(ref minnum, OutputCfg[0].lowerMeasureRange, (sbyte)dataValLH[0]);

                        }
                        numericUpDownAnalogUpper1.Value = (decimal)value;
                        numericUpDownAnalogLower1.Value = (decimal)minnum;
                    }
                    else
                    {
                        numericUpDownAnalogUpper1.Value = OutputCfg[0].upperMeasureRange;
                        numericUpDownAnalogLower1.Value = OutputCfg[0].lowerMeasureRange;
                    }

                    double value1;
                    double minnum1;
                    if (Ctrl_Profile.ctrl.unitExpansionSpanEnable)
                    {
                        value1 = 0;
                        minnum1 = 0;
                        // Switch points are stored in tenths. High word 0xFFFF with low word -5
                        // joins to -5 and shows -0.5. High word 0 with the same low word gives
                        // 65531 and shows 6553.1, so the sign comes from the high word.
                        decimal_int_to_span_ex(ref value1, getRegisters[2], OutputCfg[0].upperPoint);
                        decimal_int_to_span_ex(ref minnum1, getRegisters[3], OutputCfg[0].lowerPoint);
                        numericUpDownSwitchUpper1.Value = Convert.ToDecimal(value1);
                        numericUpDownSwitchLower1.Value = Convert.ToDecimal(minnum1);
                    }
                    else
                    {
                        // A stored 255 shows 25.5, which is why the non-expansion switch limits
                        // are the short range divided by ten.
                        numericUpDownSwitchUpper1.Value = Convert.ToDecimal((float)(OutputCfg[0].upperPoint) / 10);
                        numericUpDownSwitchLower1.Value = Convert.ToDecimal((float)(OutputCfg[0].lowerPoint) / 10);
                    }
                    // Levels are in tenths as well, e.g. 40 shows 4.0, and the temporary 0 to 20
                    // limits set above must admit the value.
                    numericUpDownLevelUpper1.Value = Convert.ToDecimal((float)(OutputCfg[0].upperLevel) / 10);
                    numericUpDownLevelLower1.Value = Convert.ToDecimal((float)(OutputCfg[0].lowerLevel) / 10);

                    short volt_min;
                    short volt_max;
                    // When the dip switch status reads 1, the level limits follow dip switch 1: 4
                    // to 20 or 0 to 10. Otherwise they follow the selected range's voltage or
                    // current table entry. Narrowing Minimum or Maximum moves an existing Value
                    // inside the new limits.
                    if (Ctrl_Profile.ctrl.fts_read_dipswitch_status() == 1)
                    {
                        if (Ctrl_Profile.ctrl.fts_read_dipswitch1_status() == 0)
                        {
                            numericUpDownLevelUpper1.Maximum = 20;
                            numericUpDownLevelUpper1.Minimum = 4;
                            numericUpDownLevelLower1.Maximum = 20;
                            numericUpDownLevelLower1.Minimum = 4;
                        }
                        else
                        {
                            numericUpDownLevelUpper1.Maximum = 10;
                            numericUpDownLevelUpper1.Minimum = 0;
                            numericUpDownLevelLower1.Maximum = 10;
                            numericUpDownLevelLower1.Minimum = 0;
                        }
                    }
                    else
                    {
                        if (radioButtonVolt1.Checked == true)
                        {
                            volt_min = voltage_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                            volt_max = voltage_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                        }
                        else
                        {
                            volt_min = current_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                            volt_max = current_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                        }
                        numericUpDownLevelUpper1.Maximum = volt_max;
                        numericUpDownLevelUpper1.Minimum = volt_min;
                        numericUpDownLevelLower1.Maximum = volt_max;
                        numericUpDownLevelLower1.Minimum = volt_min;
                    }

                    checkBoxAlarmEnable1.Checked = (OutputCfg[0].alarmMode == 0) ? false : true;
                    // Called directly because CheckedChanged is raised only on a change, so the
                    // handler's logic runs even when the box already had this state.
                    checkBoxAlarmEnable1_CheckedChanged(null, null);

                    numericUpDownResponseRate1.Value = OutputCfg[0].responseRate;

                    short quantity;
                    short unit = 0;
                    // Fills QuantityUnit[0].Ch1_unit, the copy the unit combo handler compares
                    // against before writing register 0x009A.
                    Modbus_Poll.modbus.ReadSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x009A, ref QuantityUnit[0].Ch1_unit);

                    int group;
                    int index;
                    // Only the group is taken from this mapping. The unit combo is then rebuilt
                    // for that group with the register unit passed in, and the group combo and
                    // output_groups_index[0] take the group.
                    output_quantity_fw_to_ui(OutputCfg[0].phyQuantity, QuantityUnit[0].Ch1_unit, out group, out index);

                    unit = QuantityUnit[0].Ch1_unit;
                    output_quantity_ui_to_fw(comboBoxOutUnit1, group, out quantity, ref unit);
                    comboBoxOutGroup1.SelectedIndex = group;
                    output_groups_index[0] = group;

                    // legacy_comboBoxQuantity is set from the unreduced code. The modulo then
                    // keeps phyQuantity within 0 to 4 for non-negative codes, e.g. 7 becomes 2.
                    legacy_comboBoxQuantity[0] = Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[0].phyQuantity);
                    OutputCfg[0].phyQuantity = (short)(OutputCfg[0].phyQuantity % 5);
                }
                catch (System.Exception)
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "OUT1 Config Invalid";
                }
            }
            else
            {
                // On a failed block read, polling stops and the port is closed. portOpen is taken
                // back from the port state, and the title and menu text return to their closed
                // form.
                timerDisplay.Stop();
                System.Windows.Forms.MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Ctrl_Profile.ctrl.ctrlStatus = "Read OUT1 Config Error";
                Modbus_Poll.modbus.Close();
                Modbus_Poll.modbus.busy = false;
                this.FirstEntry = true;
                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                this.Text = VersionCode;
                openToolStripMenuItem.Text = "&Open";
            }

            // Runs on both outcomes, so the status label shows whichever ctrlStatus was set above.
            updateStatusLabel();
        }

        /// <summary>
        /// Reads the second output's configuration block at address 106 into OutputCfg[1] and
        /// register 0x0090 into output2_range_ex. It then sets up the output 2 group and unit
        /// combos the same way as output 1. Only the level limits are set on the numeric controls
        /// here, and no try block surrounds the combo updates.
        /// </summary>
        private void output2_read_config()
        {
            numericUpDownLevelUpper2.Maximum = 20;
            numericUpDownLevelUpper2.Minimum = 0;
            numericUpDownLevelLower2.Maximum = 20;
            numericUpDownLevelLower2.Minimum = 0;

            if (Ctrl_Profile.ctrl.fts_read_output_config(106, ref OutputCfg[1]) == true)
            {
                Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x0090, ref output2_range_ex);
                Ctrl_Profile.ctrl.ctrlStatus = "Read OUT2 Config";

                // quantity
                short quantity;
                short unit = 0;
                Modbus_Poll.modbus.ReadSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 0x009C, ref QuantityUnit[0].Ch2_unit);

                int group;
                int index;
                output_quantity_fw_to_ui(OutputCfg[1].phyQuantity, QuantityUnit[0].Ch2_unit, out group, out index);

                unit = QuantityUnit[0].Ch2_unit;
                output_quantity_ui_to_fw(comboBoxOutUnit2, group, out quantity, ref unit);
                comboBoxOutGroup2.SelectedIndex = group;
                output_groups_index[1] = group;
            }
        }

        /// <summary>
        /// Returns the selected analog range's upper or lower limit. The voltage or current tables
        /// are chosen by the channel's radio button, and any channel other than 1 is handled as
        /// channel 2.
        /// </summary>
        private short output_ui_to_analogOutRange(bool UpperLimit, int Channel)
        {
            if (Channel == 1)
            {
                if (radioButtonVolt1.Checked == true)
                {
                    if (UpperLimit == true)
                    {
                        return voltage_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                    }
                    else
                    {
                        return voltage_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                    }
                }
                else
                {
                    if (UpperLimit == true)
                    {
                        return current_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                    }
                    else
                    {
                        return current_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                    }
                }
            }
            else
            {
                if (radioButtonVolt2.Checked == true)
                {
                    if (UpperLimit == true)
                    {
                        return voltage_ranges_max[comboBoxAnalogRange2.SelectedIndex];
                    }
                    else
                    {
                        return voltage_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                    }
                }
                else
                {
                    if (UpperLimit == true)
                    {
                        return current_ranges_max[comboBoxAnalogRange2.SelectedIndex];
                    }
                    else
                    {
                        return current_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Reverses output_ui_to_analogOutRange by finding the first table entry whose min and max
        /// both equal the pair. The voltage or current tables are chosen by the channel's radio
        /// button. No match returns 0, so an unknown range shows as the first entry.
        /// </summary>
        private int output_analogOutRange_to_idx(short min, short max, int Channel)
        {
            bool volt_type = false;
            if (Channel == 1)
            {
                if (radioButtonVolt1.Checked == true)
                {
                    volt_type = true;
                }
            }
            else
            {
                if (radioButtonVolt2.Checked == true)
                {
                    volt_type = true;
                }
            }

            if (volt_type == true)
            {
                for (int idx = 0; idx < voltage_ranges_max.Length; idx++)
                {
                    if ((min == voltage_ranges_min[idx]) && (max == voltage_ranges_max[idx]))
                    {
                        return idx;
                    }
                }
            }
            else
            {
                for (int idx = 0; idx < current_ranges_max.Length; idx++)
                {
                    if ((min == current_ranges_min[idx]) && (max == current_ranges_max[idx]))
                    {
                        return idx;
                    }
                }
            }

            return 0;
        }

        private void buttonOutputRead1_Click(object sender, EventArgs e)
        {
            output1_read_config();
        }

        private void buttonOutputRead2_Click(object sender, EventArgs e)
        {
            output2_read_config();
        }

        #endregion

        #region User Function

        /// <summary>
        /// True when value lies outside quantity_lower and quantity_upper for quantity idx; values
        /// equal to either bound count as inside. If reading the bounds throws, the value also
        /// counts as inside.
        /// </summary>
        private bool output_MeasureRangeOutSide(decimal value, int idx)
        {
            try
            {
                decimal MeasureRangeUpper = Ctrl_Profile.ctrl.quantity_upper[idx];
                decimal MeasureRangeLower = Ctrl_Profile.ctrl.quantity_lower[idx];
                if ((value > MeasureRangeUpper) || (value < MeasureRangeLower))
                {
                    return true;
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return false;
        }


        /// <summary>
        /// Splits a value into its integer part, truncated toward zero, and signed hundredths;
        /// 12.345 gives 12 and 34, and -3.75 gives -3 and -75. decimal_int_to_span joins them back.
        /// The integer part must fit a short, the range output_span_limits allows without expansion
        /// span.
        /// </summary>
        private void decimal_span_to_int(decimal value, ref short a, ref sbyte b)
        {
            double truncatevalue = Convert.ToDouble(value);
            a = (short)Math.Truncate(truncatevalue);
            b = (sbyte)((value - a) * 100);
        }

        /// <summary>
        /// Scales to tenths and splits the 32-bit result into high and low words. 6553.1 gives
        /// 65531, high 0 and low -5; -0.5 gives -5, high 0xFFFF and low -5. Convert.ToInt32 rounds,
        /// so digits past the tenths are rounded rather than cut. The three-argument
        /// decimal_int_to_span_ex joins the words back.
        /// </summary>
        private void decimal_span_to_int_ex(decimal value, ref ushort hi, ref short lo)
        {
            Int32 vol_int32 = Convert.ToInt32(value * 10);
            hi = (ushort)((vol_int32 >> 16) & 0xFFFF);
            lo = (short)(vol_int32 & 0xFFFF);
        }
        /// <summary>
        /// Like decimal_span_to_int, but the truncated integer part is split into high and low
        /// words so it can exceed 16 bits; 100000.25 gives high 1, low -31072 and hundredths 25.
        /// The four-argument decimal_int_to_span_ex joins them back.
        /// </summary>
        private void decimal_span_to_int_ex(decimal value, ref ushort hi, ref short a, ref sbyte b)
        {
            double truncatevalue = Convert.ToDouble(value);
            Int32 truncatevalue_int = (Int32)Math.Truncate(truncatevalue);
            hi = (ushort)((truncatevalue_int >> 16) & 0xFFFF);
            a = (short)(truncatevalue_int & 0xFFFF);
            b = (sbyte)((value - truncatevalue_int) * 100);
        }

        /// <summary>
        /// b is taken as hundredths, so 7 and 5 give 7.05, and a negative b lowers the value.
        /// </summary>
        private void decimal_int_to_span(ref double value, short a, sbyte b)
        {
            value = a + (b / 100.0);
        }

        private void decimal_int_to_span_ex(ref double value, ushort hi, short lo)
        {
            // Casting lo through ushort stops its sign from filling the upper half, and the
            // shifted hi decides the sign of the joined int; hi 0xFFFF and lo -20 join to -20,
            // giving -2.0.
            int temp = (hi << 16) | (ushort)lo;
            value = temp / 10.0;
        }
        private void decimal_int_to_span_ex(ref double value, ushort hi, short a, sbyte b)
        {
            // Joins the words as above and then adds b as hundredths; hi 0xFFFF, a -3 and b -75
            // give -3 plus -0.75, which is -3.75.
            int temp = (hi << 16) | (ushort)a;
            value = temp + (b / 100.0);
        }
        #endregion
    }
}
