using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using UI01.Calib;

namespace UI01
{
    /// <summary>
    /// One output's configuration block: twelve registers from 82 (OUT1) or 106 (OUT2).
    /// </summary>
    public struct OutputConfig
    {
        public short voltageOrCurrent;
        public short lowerOutRange;
        public short upperOutRange;
        public short upperMeasureRange;
        public short lowerMeasureRange;
        public short upperPoint;
        public short lowerPoint;
        public short upperLevel;
        public short lowerLevel;
        public short alarmMode;
        public short responseRate;
        public short phyQuantity;
    }

    /// <summary>
    /// The unit codes of the two outputs (registers 0x9A and 0x9C).
    /// </summary>
    public struct DisplayUnit
    {
        public short Ch1_unit;
        public short Ch2_unit;
    }

    /// <summary>
    /// The port settings, what the connected meter can do, and the meter's protocol calls.
    /// </summary>
    public class Ctrl_Profile
    {
        public static Ctrl_Profile ctrl = new Ctrl_Profile();

        #region Port and state
        public string portName = "COM1";
        public int portRate = 9600;
        public Parity portParity = Parity.None;
        public StopBits portStopBits = StopBits.One;
        public int portReadTimeout = 500;
        public int portWriteTimeout = 500;
        public int portMaxTrial = 3;
        public bool port485 = false;
        public bool portOpen = false;
        public byte unitTargetStationID = 1;
        public byte serialStationID = 1;
        public string ctrlStatus = "Ready";
        public object objectTemp;
        #endregion

        #region Meter capabilities (set by fts_factory_unlock)
        public int unitFirmWareVersion;
        public int unitHardwareVersion;
        public bool unitEnableCMM;
        public bool unitEnableLCM16x2;
        public bool unitEnableOutput1;
        public bool unitEnableOutput2;
        public int unitOutput2Mode;
        public bool unitOutputTotalizer;
        public bool unitEnableTotalizer;
        public bool unitDecimalSpanEnable;
        public bool unitExpansionSpanEnable;
        public bool unitFlashWriteProtectionSupport;
        public bool unitEnableNativeCalibMode;
        public ushort totalizerCurrentRateIndex;
        // The unit last chosen for each output (row) and group (column); -1 means none yet.
        public short[,] unitOutputGroupsUnit = new short[2, 6] { { -1, -1, -1, -1, -1, -1 }, { -1, -1, -1, -1, -1, -1 } };
        #endregion

        #region Factory
        public bool factoryModeEnabled;
        public bool factoryQuantityExMode;
        public bool factoryCalibDataEx;
        public bool factoryCalibDacEnabled;
        public bool factoryCalibDacOut2Enabled;
        public bool factoryCalibPulseEnabled;
        public bool factoryCalibPulseOutput;
        public int factoryCalibDacPointCount = 2;
        public int factoryCalibDacPointMax = 4;
        // DAC codes of the calibration points: two basic points and four full points, for
        // voltage and current, in set B and set C; the active set is copied into the plain ones.
        public ushort[] factoryCalibDacPointValueVolt_Basic = new ushort[2];
        public ushort[] factoryCalibDacPointValueCurr_Basic = new ushort[2];
        public ushort[] factoryCalibDacPointValueVolt = new ushort[4];
        public ushort[] factoryCalibDacPointValueCurr = new ushort[4];
        public ushort[] factoryCalibDacPointValueVoltB_Basic = { 6000, 60000 };
        public ushort[] factoryCalibDacPointValueCurrB_Basic = { 13000, 62000 };
        public ushort[] factoryCalibDacPointValueVoltB = { 2000, 22000, 42000, 62000 };
        public ushort[] factoryCalibDacPointValueCurrB = { 13000, 29000, 45000, 62000 };
        public ushort[] factoryCalibDacPointValueVoltC_Basic = { 400, 3700 };
        public ushort[] factoryCalibDacPointValueCurrC_Basic = { 800, 3900 };
        public ushort[] factoryCalibDacPointValueVoltC = { 200, 1400, 2600, 3800 };
        public ushort[] factoryCalibDacPointValueCurrC = { 800, 1800, 2800, 3900 };
        #endregion

        #region Input dialogs (UI01.Calib.FormInput, FormInputUnit)
        public string calInputTitle = "";
        public string[] calInputQuantity = new string[2];
        public string[] calInputQuantityUnit = new string[2];
        public double[] calInputValue = new double[2];
        public string calInputString = "";
        public bool calCancel = true;
        #endregion

        #region Quantities
        // Indexed by selection index; the firmware index of each is quantity_mb_index.
        public string[] physical_quantities = { "Flow", "Temperature", "N/A", "Board Temperature", "CTA Voltage" };
        public int[] quantity_upper = { 99999, 200, 0, 125, 10 };
        public int[] quantity_lower = { 0, -40, 0, -40, 0 };
        private short[] quantity_mb_index = { 0, 1, 2, 3, 4 };

        public short quantity_mb_idx_to_sel(short mb_idx)
        {
            int sel = Array.IndexOf(quantity_mb_index, mb_idx);
            return (short)(sel < 0 ? 0 : sel);
        }

        public short quantity_sel_to_mb_idx(short sel)
        {
            return (sel >= 0 && sel < quantity_mb_index.Length) ? quantity_mb_index[sel] : (short)0;
        }
        #endregion

        private Modbus_Poll mb { get { return Modbus_Poll.modbus; } }

        #region Identity and commands
        /// <summary>
        /// Writes the unlock word, then reads firmware, hardware and feature registers and sets
        /// the capability flags from the feature bits: 0 CMM units, 1 16x2 display, 2 OUT1,
        /// 3 OUT2, 4-5 OUT2 mode, 6 totalizer, 7 decimal span, 8 expansion span, 9 flash write
        /// protection, 10 native calibration, 11 OUT2 DAC calibration, 12 pulse calibration.
        /// </summary>
        public bool fts_factory_unlock()
        {
            if (!mb.WriteSingleUInt16(unitTargetStationID, (int)Info_ADR.FACTORY_UNLOCK, 0xA55A))
                return false;
            ushort[] id = new ushort[3];
            if (!mb.ReadUInt16(unitTargetStationID, (int)Info_ADR.IDENT_FIRMWARE, 3, ref id))
                return false;
            unitFirmWareVersion = id[0];
            unitHardwareVersion = id[1];
            int f = id[2];
            unitEnableCMM = (f & 0x0001) != 0;
            unitEnableLCM16x2 = (f & 0x0002) != 0;
            unitEnableOutput1 = (f & 0x0004) != 0;
            unitEnableOutput2 = (f & 0x0008) != 0;
            unitOutput2Mode = (f >> 4) & 3;
            unitOutputTotalizer = (f & 0x0040) != 0;
            unitDecimalSpanEnable = (f & 0x0080) != 0;
            unitExpansionSpanEnable = (f & 0x0100) != 0;
            unitFlashWriteProtectionSupport = (f & 0x0200) != 0;
            unitEnableNativeCalibMode = (f & 0x0400) != 0;
            factoryCalibDacOut2Enabled = (f & 0x0800) != 0;
            factoryCalibPulseEnabled = (f & 0x1000) != 0;
            return true;
        }

        /// <summary>
        /// For firmware without decimal spans: the version is taken from the firmware string
        /// at 0x0040 ("1.0.2" gives 10002), where such firmware keeps it.
        /// </summary>
        public void fw_version_register_patch()
        {
            ushort[] regs = new ushort[5];
            if (!mb.ReadUInt16(unitTargetStationID, 0x0040, 5, ref regs))
                return;
            string[] parts = regs_to_string(regs).Split('.');
            int major, minor, patch;
            if (parts.Length == 3 && int.TryParse(parts[0], out major) && int.TryParse(parts[1], out minor) && int.TryParse(parts[2], out patch))
                unitFirmWareVersion = major * 10000 + minor * 100 + patch;
        }

        /// <summary>
        /// One write of a command code and its value words to the command registers.
        /// </summary>
        private bool command(int code, bool waitReply, params ushort[] values)
        {
            ushort[] regs = new ushort[values.Length + 1];
            regs[0] = (ushort)code;
            values.CopyTo(regs, 1);
            return mb.WriteRegisters(unitTargetStationID, (int)Info_ADR.FACTORY_COMMAND, (ushort)regs.Length, regs, waitReply);
        }

        public bool fts_factory_command(int code, int value)
        {
            return command(code, true, (ushort)value);
        }

        public bool fts_factory_command(int code, float value)
        {
            return command(code, true, mb.SplitFloat(value));
        }

        public bool fts_factory_command_noResponse(int code, int value)
        {
            return command(code, false, (ushort)value);
        }

        /// <summary>
        /// 1 enters the DAC calibration mode, 0 leaves it.
        /// </summary>
        public bool fts_factory_dac(int mode)
        {
            return fts_factory_command((int)Info_ADR.DAC_MODE, mode);
        }
        #endregion

        #region Settings
        public bool fts_read_output_config(int address, ref OutputConfig cfg)
        {
            short[] r = new short[12];
            if (!mb.ReadInt16(unitTargetStationID, address, 12, ref r))
                return false;
            cfg.voltageOrCurrent = r[0];
            cfg.lowerOutRange = r[1];
            cfg.upperOutRange = r[2];
            cfg.lowerMeasureRange = r[3];
            cfg.upperMeasureRange = r[4];
            cfg.alarmMode = r[5];
            cfg.phyQuantity = r[6];
            cfg.lowerPoint = r[7];
            cfg.upperPoint = r[8];
            cfg.lowerLevel = r[9];
            cfg.upperLevel = r[10];
            cfg.responseRate = r[11];
            return true;
        }

        public bool fts_write_output_config(int address, OutputConfig cfg)
        {
            short[] r = { cfg.voltageOrCurrent, cfg.lowerOutRange, cfg.upperOutRange, cfg.lowerMeasureRange,
                          cfg.upperMeasureRange, cfg.alarmMode, cfg.phyQuantity, cfg.lowerPoint,
                          cfg.upperPoint, cfg.lowerLevel, cfg.upperLevel, cfg.responseRate };
            return mb.WriteUInt16(unitTargetStationID, address, 12, Array.ConvertAll(r, v => (ushort)v));
        }

        public bool fts_read_display_unit(int address1, int address2, ref DisplayUnit unit)
        {
            return mb.ReadSingleInt16(unitTargetStationID, address1, ref unit.Ch1_unit)
                && mb.ReadSingleInt16(unitTargetStationID, address2, ref unit.Ch2_unit);
        }

        /// <summary>
        /// The protocol group: station ID, baud index, frame type, atmospheric pressure (float)
        /// and temperature compensation, six registers from PROTO_STATION_ID.
        /// </summary>
        public bool fts_read_setting(ref ushort id, ref ushort baud, ref ushort frame, ref float pressure, ref short compensation)
        {
            ushort[] r = new ushort[6];
            if (!mb.ReadUInt16(unitTargetStationID, (int)Info_ADR.PROTO_STATION_ID, 6, ref r))
                return false;
            id = r[0];
            baud = r[1];
            frame = r[2];
            pressure = mb.JoinFloat(r[3], r[4]);
            compensation = (short)r[5];
            return true;
        }

        public bool fts_write_setting(ushort id, ushort baud, ushort frame, float pressure, short compensation)
        {
            ushort[] p = mb.SplitFloat(pressure);
            ushort[] r = { id, baud, frame, p[0], p[1], (ushort)compensation };
            return mb.WriteUInt16(unitTargetStationID, (int)Info_ADR.PROTO_STATION_ID, 6, r);
        }

        /// <summary>
        /// 0 when no DIP switch is in use (ranges under software control), else 1.
        /// </summary>
        public uint fts_read_dipswitch_status()
        {
            ushort reg = 0;
            mb.ReadSingleUInt16(unitTargetStationID, (int)Info_ADR.DIP_SWITCH, ref reg);
            return (uint)(reg & 1);
        }

        /// <summary>
        /// Switch 1: 0 for 4-20 mA, 1 for 0-10 V.
        /// </summary>
        public uint fts_read_dipswitch1_status()
        {
            ushort reg = 0;
            mb.ReadSingleUInt16(unitTargetStationID, (int)Info_ADR.DIP_SWITCH, ref reg);
            return (uint)((reg >> 1) & 1);
        }
        #endregion

        #region Strings
        /// <summary>
        /// Two ASCII characters a register, low byte first, up to the first NUL.
        /// </summary>
        public string regs_to_string(ushort[] regs)
        {
            StringBuilder s = new StringBuilder();
            foreach (ushort r in regs)
            {
                foreach (byte b in new byte[] { (byte)r, (byte)(r >> 8) })
                {
                    if (b == 0)
                        return s.ToString();
                    s.Append((char)b);
                }
            }
            return s.ToString();
        }

        /// <summary>
        /// Writes up to eight characters into four registers at address, padded with NULs.
        /// </summary>
        public bool string_to_reg(string text, int address)
        {
            byte[] b = new byte[8];
            Encoding.ASCII.GetBytes(text ?? "", 0, Math.Min((text ?? "").Length, 8), b, 0);
            ushort[] regs = new ushort[4];
            for (int i = 0; i < 4; i++)
                regs[i] = (ushort)(b[2 * i] | (b[2 * i + 1] << 8));
            return mb.WriteUInt16(unitTargetStationID, address, 4, regs);
        }
        #endregion

        #region DAC calibration
        public bool ths_dac_calib_reset_points(int count)
        {
            return fts_factory_command((int)Info_ADR.DAC_RESET_POINTS, count);
        }

        /// <summary>
        /// The DAC code of a point from the active set: the basic points when two or fewer
        /// points are calibrated, else the full points. Type 0 is voltage, 1 current.
        /// </summary>
        public ushort ths_dac_calib_get_dac(int channel, int type, int point)
        {
            ushort[] set = factoryCalibDacPointCount <= 2
                ? (type == 0 ? factoryCalibDacPointValueVolt_Basic : factoryCalibDacPointValueCurr_Basic)
                : (type == 0 ? factoryCalibDacPointValueVolt : factoryCalibDacPointValueCurr);
            return set[Math.Min(point, set.Length - 1)];
        }

        public bool ths_dac_calib_set_dac(int channel, int type, ushort dac)
        {
            return command((int)Info_ADR.DAC_SET_OUTPUT, true, (ushort)((channel << 8) | type), dac);
        }

        /// <summary>
        /// Stores a calibration point: the DAC code sent and the output measured for it.
        /// </summary>
        public bool ths_dac_calib_set_point(int channel, int type, int point, ushort dac, float value)
        {
            ushort[] v = mb.SplitFloat(value);
            return command((int)Info_ADR.DAC_SET_POINT, true, (ushort)((channel << 8) | type), (ushort)point, dac, v[0], v[1]);
        }
        #endregion

        #region Calibration through the input dialog
        private bool ask(IWin32Window owner)
        {
            calCancel = true;
            new FormInput().ShowDialog(owner);
            return !calCancel;
        }

        private bool calib_command(IWin32Window owner, Info_ADR code, string name)
        {
            if (!ask(owner))
            {
                ctrlStatus = name + " Cancelled";
                return false;
            }
            bool ok = fts_factory_unlock() && fts_factory_command((int)code, (float)calInputValue[0]);
            ctrlStatus = name + (ok ? " OK" : " FAIL");
            return ok;
        }

        public bool calib_temperature_linear(IWin32Window owner, bool upper)
        {
            return upper ? calib_command(owner, Info_ADR.CALIB_TEMP_UPPER, "Upper Point Calibration")
                         : calib_command(owner, Info_ADR.CALIB_TEMP_LOWER, "Lower Point Calibration");
        }

        public bool calib_temperature_offset(IWin32Window owner)
        {
            return calib_command(owner, Info_ADR.CALIB_TEMP_OFFSET, "Offset Point Calibration");
        }

        /// <summary>
        /// Sets the 32-bit totalizer counter at address to the value entered.
        /// </summary>
        public bool calib_totalizer_counter(IWin32Window owner, int address)
        {
            if (!ask(owner))
            {
                ctrlStatus = "Set Totalizer Cancelled";
                return false;
            }
            bool ok = mb.WriteSingleInt32(unitTargetStationID, address, (int)Math.Round(calInputValue[0]));
            ctrlStatus = ok ? "Set Totalizer Counter Done" : "Set Totalizer Counter Fail";
            return ok;
        }
        #endregion
    }
}
