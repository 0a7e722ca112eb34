#!/usr/bin/env python3
"""Stand-in for the thermal flow meter: a plain Modbus RTU slave on a serial device (a pty).

65536 holding registers in memory, seeded from a register file; function codes 3 (read), 6 (write one)
and 16 (write several); an exception reply for any other function code or a bad address; it answers
only its own station ID and ignores frames with a bad CRC. Every write is stored as it comes, commands
included: it simulates nothing.

Usage: meter.py DEVICE SEED_FILE [STATION_ID]
"""
import os, select, struct, sys, termios, tty


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def load_seed(path, regs):
    """Each line: ADDRESS VALUE... ; an indented line goes on where the line before stopped. A value
    is an integer (one register), f:NUMBER (a float in two registers, high word first) or "TEXT" (two
    characters a register, low byte first, NUL-terminated)."""
    addr = 0
    for line in open(path, encoding='utf-8'):
        indented = line[:1].isspace()
        line = line.split('#', 1)[0].strip()
        if not line:
            continue
        if indented:
            rest = line
        else:
            first, rest = line.split(None, 1)
            addr = int(first, 0)
        while rest:
            rest = rest.strip()
            if rest.startswith('"'):
                end = rest.index('"', 1)
                text = rest[1:end].encode('ascii') + b'\0'
                if len(text) % 2:
                    text += b'\0'
                words = [text[i] | text[i + 1] << 8 for i in range(0, len(text), 2)]
                rest = rest[end + 1:]
            else:
                token, _, rest = rest.partition(' ')
                if token.startswith('f:'):
                    hi, lo = struct.unpack('>HH', struct.pack('>f', float(token[2:])))
                    words = [hi, lo]
                else:
                    words = [int(token, 0) & 0xFFFF]
            for w in words:
                regs[addr] = w
                addr += 1


def reply(station, regs, frame):
    """The reply to one request frame (CRC already checked), or None when it is not for us."""
    if frame[0] != station:
        return None
    fc = frame[1]
    if fc in (3, 6, 16):
        addr, value = struct.unpack('>HH', frame[2:6])
    if fc == 3:
        if not 1 <= value <= 125 or addr + value > 0x10000:
            return bytes([station, fc | 0x80, 2 if value <= 125 else 3])
        return bytes([station, 3, 2 * value]) + struct.pack('>%dH' % value, *regs[addr:addr + value])
    if fc == 6:
        regs[addr] = value
        return bytes(frame[:6])
    if fc == 16:
        if addr + value > 0x10000 or frame[6] != 2 * value:
            return bytes([station, fc | 0x80, 2])
        regs[addr:addr + value] = struct.unpack('>%dH' % value, frame[7:7 + 2 * value])
        return bytes(frame[:6])
    return bytes([station, fc | 0x80, 1])


def frame_length(buf):
    """Length of the request at the start of buf; None until it is known (an unknown function
    code: the frame then ends with the silence after it)."""
    if len(buf) >= 2 and buf[1] in (3, 6):
        return 8
    if len(buf) >= 7 and buf[1] == 16:
        return 9 + buf[6]
    return None


def main():
    device, seed = sys.argv[1], sys.argv[2]
    station = int(sys.argv[3]) if len(sys.argv) > 3 else 1
    regs = [0] * 0x10000
    load_seed(seed, regs)
    fd = os.open(device, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    buf = b''
    while True:
        ready = select.select([fd], [], [], 0.02 if buf else None)[0]
        if ready:
            data = os.read(fd, 512)
            if not data:
                return
            buf += data
        while buf:
            n = frame_length(buf)
            if n is None or n > len(buf):
                if ready:
                    break
                n = len(buf)
            frame, buf = buf[:n], buf[n:]
            if len(frame) < 4 or crc16(frame[:-2]) != frame[-2] | frame[-1] << 8:
                continue
            out = reply(station, regs, frame[:-2])
            if out is not None:
                c = crc16(out)
                os.write(fd, out + bytes([c & 0xFF, c >> 8]))


if __name__ == '__main__':
    main()
