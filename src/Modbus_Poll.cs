/*
 * Modbus RTU master over a serial port. Every public read or write builds a body of big-endian
 * address and value bytes and passes it to Transact. Transact adds the station, function code and
 * CRC, sends the frame, and gets a checked reply back from ReadReply. The public wrappers then
 * unpack the register words into the caller's arrays, using JoinWords or SplitWords for 32-bit
 * values. Open must succeed before any transaction; otherwise Transact fails with "Port not open".
 * Each step writes its outcome to modbusStatus, which is the only record of why a call returned
 * false.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace UI01
{
    /// <summary>
    /// Modbus RTU master on a serial port: function code 3 reads, 6 writes one register and 16
    /// writes several. Addresses go out as the callers give them. 32-bit values take two
    /// registers, high word first when reorderFloat is set.
    /// </summary>
    public class Modbus_Poll
    {
        /// <summary>
        /// A shared instance created when the type loads. Any other instance has its own port, lock
        /// and status.
        /// </summary>
        public static Modbus_Poll modbus = new Modbus_Poll();

        /// <summary>
        /// True only while Transact holds the lock; the finally block clears it even when an
        /// exception escapes.
        /// </summary>
        public bool busy = false;
        /// <summary>
        /// Holds the text of the last outcome and is overwritten by each step. A read or write that
        /// returns false leaves the reason here.
        /// </summary>
        public string modbusStatus = "";
        /// <summary>
        /// Sets the word order for every 32-bit value, integers as well as floats, in both
        /// directions.
        /// </summary>
        public bool reorderFloat = true;
        /// <summary>
        /// When false, a reply is accepted whatever station byte it carries.
        /// </summary>
        public bool CheckStationID = true;

        private SerialPort sp = new SerialPort();
        /// <summary>
        /// Kept so that ResetTimeout can restore the value given to Open after SetTimeout changed
        /// it.
        /// </summary>
        private int readTimeout = 1000;
        /// <summary>
        /// Number of send attempts per request; Open clamps it to at least 1 so the retry loop
        /// always runs once.
        /// </summary>
        private int maxTrial = 1;
        // Set after a request whose reply was not awaited; that reply must not be taken for the
        // next one.
        private bool staleReply = false;

        #region Port
        public bool Open(string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits,
                         int readTimeout, int writeTimeout, int maxTrial, bool rs485)
        {
            // Releases any port opened earlier so a new Open can take the same or another port.
            Close();
            try
            {
                // The field is replaced before Open is tried. If sp.Open throws, sp holds an
                // unopened port and later transactions fail with "Port not open".
                sp = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                sp.ReadTimeout = readTimeout;
                sp.WriteTimeout = writeTimeout;
                sp.Open();
                // These are stored only after a successful open, so a failed Open keeps the
                // earlier timeout and trial count.
                this.readTimeout = readTimeout;
                this.maxTrial = Math.Max(1, maxTrial);
                // rs485 only changes this status text.
                modbusStatus = portName + (rs485 ? " (RS-485)" : "") + " opened";
                return true;
            }
            catch (Exception err)
            {
                modbusStatus = "Error opening " + portName + ": " + err.Message;
                return false;
            }
        }

        public bool Close()
        {
            try
            {
                // Closing a port that is not open still counts as success and leaves the status
                // unchanged.
                if (sp.IsOpen)
                {
                    sp.Close();
                    modbusStatus = sp.PortName + " closed";
                }
                return true;
            }
            catch (Exception err)
            {
                modbusStatus = "Error closing " + sp.PortName + ": " + err.Message;
                return false;
            }
        }

        public bool IsOpen()
        {
            return sp.IsOpen;
        }

        /// <summary>
        /// Changes the read timeout for the transactions that follow, until ResetTimeout or the
        /// next Open.
        /// </summary>
        public void SetTimeout(int ms)
        {
            if (sp.IsOpen) sp.ReadTimeout = ms;
        }

        public void ResetTimeout()
        {
            if (sp.IsOpen) sp.ReadTimeout = readTimeout;
        }
        #endregion

        #region Frames
        /// <summary>
        /// CRC-16 of Modbus RTU (polynomial 0xA001 reflected, start 0xFFFF); the low byte goes
        /// out first.
        /// </summary>
        public static ushort CRC16(byte[] data, int length)
        {
            // Each byte is XORed into the low byte, then eight right shifts follow, each XORing
            // the polynomial when the bit shifted out was 1. length lets the caller leave the
            // trailing CRC bytes out.
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// Sends a request (station, function, body, CRC) and returns the checked reply, or null.
        /// A reply of replyLength bytes is expected; waitReply false sends and returns at once.
        /// </summary>
        private byte[] Transact(byte station, byte function, byte[] body, int replyLength, bool waitReply)
        {
            if (!sp.IsOpen)
            {
                modbusStatus = "Port not open";
                return null;
            }
            // The frame is station, function, body, then two CRC bytes; a 4-byte function 3 body
            // gives an 8-byte request.
            byte[] request = new byte[body.Length + 4];
            request[0] = station;
            request[1] = function;
            Array.Copy(body, 0, request, 2, body.Length);
            // The CRC covers everything but its own two bytes and is stored low byte first.
            ushort crc = CRC16(request, request.Length - 2);
            request[request.Length - 2] = (byte)crc;
            request[request.Length - 1] = (byte)(crc >> 8);

            // Serialises transactions on this instance so two threads can't interleave requests
            // and replies on the port.
            lock (this)
            {
                busy = true;
                try
                {
                    // Timeouts, unreadable replies and wrong stations move on to the next trial.
                    // An exception reply or any other error ends the call at once. After the last
                    // trial the status of the last failure remains.
                    for (int trial = 0; trial < maxTrial; trial++)
                    {
                        try
                        {
                            // The pause lets the unawaited reply arrive, so the discard below
                            // removes it.
                            if (staleReply)
                            {
                                Thread.Sleep(50);
                                staleReply = false;
                            }
                            // Drops leftover bytes, such as part of a reply from an earlier trial,
                            // before the request goes out.
                            sp.DiscardInBuffer();
                            sp.Write(request, 0, request.Length);
                            if (!waitReply)
                            {
                                staleReply = true;
                                modbusStatus = "Command sent";
                                // An empty but non-null array tells WriteRegisters the request was
                                // sent.
                                return new byte[0];
                            }
                            byte[] reply = ReadReply(function, replyLength);
                            if (reply == null)
                                continue;
                            if (CheckStationID && reply[0] != station)
                            {
                                modbusStatus = "Wrong station " + reply[0];
                                continue;
                            }
                            // A set high bit in the function byte marks an exception reply;
                            // reply[2] is the device's exception code. It is not retried.
                            if ((reply[1] & 0x80) != 0)
                            {
                                modbusStatus = "Exception reply " + reply[2];
                                return null;
                            }
                            return reply;
                        }
                        catch (TimeoutException)
                        {
                            modbusStatus = "Timeout";
                        }
                        catch (Exception err)
                        {
                            modbusStatus = "Communication error: " + err.Message;
                            return null;
                        }
                    }
                    return null;
                }
                finally
                {
                    busy = false;
                }
            }
        }

        /// <summary>
        /// Reads a whole reply; an exception reply is five bytes long. Returns null, with the
        /// status set, on a wrong function, length or CRC.
        /// </summary>
        private byte[] ReadReply(byte function, int replyLength)
        {
            // At least 5 bytes, so an exception reply fits whatever length was expected.
            byte[] reply = new byte[Math.Max(replyLength, 5)];
            ReadExactly(reply, 0, 2);
            // The station and function are read first, because they decide the length: an
            // exception reply is station, function, code and two CRC bytes.
            if (reply[1] == (function | 0x80))
                replyLength = 5;
            else if (reply[1] != function)
            {
                modbusStatus = "Wrong function " + reply[1];
                // Waits for the rest of the unexpected frame and discards it, so the next trial
                // doesn't start mid-frame.
                Thread.Sleep(20);
                sp.DiscardInBuffer();
                return null;
            }
            ReadExactly(reply, 2, replyLength - 2);
            // The byte count must match the request. Reading 2 registers gives replyLength 9, so
            // reply[2] must be 4.
            if (function == 3 && reply[1] == 3 && reply[2] != replyLength - 5)
            {
                modbusStatus = "Wrong length";
                return null;
            }
            ushort crc = CRC16(reply, replyLength - 2);
            // The received CRC is compared low byte first, the order Transact sends it in.
            if (reply[replyLength - 2] != (byte)crc || reply[replyLength - 1] != (byte)(crc >> 8))
            {
                modbusStatus = "CRC error";
                return null;
            }
            // Trims the buffer to the bytes actually read, so an exception reply comes back as 5
            // bytes.
            Array.Resize(ref reply, replyLength);
            return reply;
        }

        /// <summary>
        /// SerialPort.Read may return fewer bytes than asked, so it loops. Each Read can throw
        /// TimeoutException, which Transact catches and retries.
        /// </summary>
        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = sp.Read(buffer, offset, count);
                offset += n;
                count -= n;
            }
        }

        private static byte[] Body(int address, int value)
        {
            // Only the low 16 bits of each value are sent, high byte first: address 0x1234 with
            // value 10 gives 12 34 00 0A.
            return new byte[] { (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
        }
        #endregion

        #region Function code 3
        public bool SendFc3(byte station, int address, ushort count, ref ushort[] values)
        {
            // Expected length is station, function, byte count, 2 bytes per register and CRC: 2
            // registers give 9 bytes.
            byte[] reply = Transact(station, 3, Body(address, count), 5 + 2 * count, true);
            if (reply == null)
                return false;
            // Register i is big-endian at reply[3 + 2i]. A shorter values array drops the extra
            // registers; a longer one keeps its remaining entries.
            for (int i = 0; i < count && i < values.Length; i++)
                values[i] = (ushort)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            modbusStatus = "Read successful";
            return true;
        }

        public bool ReadUInt16(byte station, int address, ushort count, ref ushort[] values)
        {
            return SendFc3(station, address, count, ref values);
        }

        public bool ReadInt16(byte station, int address, ushort count, ref short[] values)
        {
            // The buffer is sized to count so every register read is kept before conversion.
            ushort[] regs = new ushort[count];
            if (!SendFc3(station, address, count, ref regs))
                return false;
            for (int i = 0; i < count && i < values.Length; i++)
                values[i] = (short)regs[i];
            return true;
        }

        /// <summary>
        /// count is the number of 32-bit values; each takes two registers.
        /// </summary>
        public bool ReadInt32(byte station, int address, ushort count, ref int[] values)
        {
            ushort[] regs = new ushort[count * 2];
            if (!SendFc3(station, address, (ushort)(count * 2), ref regs))
                return false;
            for (int i = 0; i < count && i < values.Length; i++)
                values[i] = (int)JoinWords(regs[2 * i], regs[2 * i + 1]);
            return true;
        }

        public bool ReadFloat(byte station, int address, ushort count, ref float[] values)
        {
            int[] raw = new int[count];
            if (!ReadInt32(station, address, count, ref raw))
                return false;
            for (int i = 0; i < count && i < values.Length; i++)
                values[i] = BitConverter.ToSingle(BitConverter.GetBytes(raw[i]), 0);
            return true;
        }

        public bool ReadSingleUInt16(byte station, int address, ref ushort value)
        {
            ushort[] regs = new ushort[1];
            if (!SendFc3(station, address, 1, ref regs))
                return false;
            value = regs[0];
            return true;
        }

        public bool ReadSingleInt16(byte station, int address, ref short value)
        {
            ushort[] regs = new ushort[1];
            if (!SendFc3(station, address, 1, ref regs))
                return false;
            value = (short)regs[0];
            return true;
        }

        public bool ReadSingleFloat(byte station, int address, ref float value)
        {
            float[] values = new float[1];
            if (!ReadFloat(station, address, 1, ref values))
                return false;
            value = values[0];
            return true;
        }
        #endregion

        #region Function codes 6 and 16
        public bool WriteSingleUInt16(byte station, int address, ushort value)
        {
            byte[] body = Body(address, value);
            byte[] reply = Transact(station, 6, body, 8, true);
            // Success needs a reply whose address bytes echo the request; the value bytes are not
            // compared.
            return Written(reply != null && reply[2] == body[0] && reply[3] == body[1]);
        }

        public bool WriteSingleInt16(byte station, int address, short value)
        {
            return WriteSingleUInt16(station, address, (ushort)value);
        }

        public bool WriteUInt16(byte station, int address, ushort count, ushort[] values)
        {
            return WriteRegisters(station, address, count, values, true);
        }

        /// <summary>
        /// Function code 16; with waitReply false the request goes out and no reply is awaited.
        /// </summary>
        public bool WriteRegisters(byte station, int address, ushort count, ushort[] values, bool waitReply)
        {
            // The body is address, register count, byte count, then each value high byte first.
            // Two registers give a 9-byte body and a 13-byte request.
            byte[] body = new byte[5 + 2 * count];
            Array.Copy(Body(address, count), body, 4);
            body[4] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                body[5 + 2 * i] = (byte)(values[i] >> 8);
                body[6 + 2 * i] = (byte)values[i];
            }
            byte[] reply = Transact(station, 16, body, 8, waitReply);
            // Without a reply, success only means the request was written to the port.
            if (!waitReply)
                return reply != null;
            // The 8-byte reply echoes address and count; this compares the count in reply[4..5]
            // with body[2..3].
            return Written(reply != null && reply[4] == body[2] && reply[5] == body[3]);
        }

        public bool WriteSingleInt32(byte station, int address, int value)
        {
            // The integer's bits are split into two registers in the order set by reorderFloat.
            return WriteUInt16(station, address, 2, SplitWords((uint)value));
        }

        public bool WriteSingleFloat(byte station, int address, float value)
        {
            return WriteFloat(station, address, 1, new float[] { value });
        }

        public bool WriteFloat(byte station, int address, ushort count, float[] values)
        {
            ushort[] regs = new ushort[count * 2];
            for (int i = 0; i < count; i++)
                Array.Copy(SplitFloat(values[i]), 0, regs, 2 * i, 2);
            return WriteUInt16(station, address, (ushort)regs.Length, regs);
        }

        private bool Written(bool ok)
        {
            // On failure the status that Transact left is kept, so the caller sees why.
            if (ok)
                modbusStatus = "Write successful";
            return ok;
        }
        #endregion

        #region Word order
        public uint JoinWords(ushort first, ushort second)
        {
            // With reorderFloat set, the first register is the high word: 0xABCD, 0x1234 gives
            // 0xABCD1234. When it is clear, the second register is the high word.
            return reorderFloat ? ((uint)first << 16) | second : ((uint)second << 16) | first;
        }

        public ushort[] SplitWords(uint value)
        {
            ushort hi = (ushort)(value >> 16), lo = (ushort)value;
            return reorderFloat ? new ushort[] { hi, lo } : new ushort[] { lo, hi };
        }

        public float JoinFloat(ushort first, ushort second)
        {
            // BitConverter uses the machine's byte order both ways, so the uint's bits become the
            // float's bits unchanged.
            return BitConverter.ToSingle(BitConverter.GetBytes(JoinWords(first, second)), 0);
        }

        public ushort[] SplitFloat(float value)
        {
            // Inverse of JoinFloat: the float's raw bits are split into two words, so SplitFloat
            // then JoinFloat gives the same value back.
            return SplitWords(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0));
        }
        #endregion
    }
}
