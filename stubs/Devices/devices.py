#!/usr/bin/env python3
"""Stand-ins for the serial devices (not vendor code; written from the program's requests and devices.md):
- motor: the stage motor drivers, Modbus RTU slaves 1 (X) and 2 (Y) on one port, 115200 8N1;
- led:   the light-source unit of the STM32 controller (AREA type 2): LED, paddles, inner white, laser, device info;
- lens:  the imaging unit (AREA type 1): focus, aperture, lens info, laser, autofocus.
Each is a pseudo-terminal with a symlink in $IMAGESPEC_DEVICE_DIR (default /tmp/imagespec).
Moves take real time (trapezoid profile in full steps, as the program's CalcSleepTime), replies come at once,
bad frames are skipped byte by byte until a frame with a good CRC/checksum is found.
The state camera stand-ins need (stage positions, lamps, paddle, inner white, focus) is kept up to date every
20 ms in $IMAGESPEC_DEVICE_DIR/state.json; a stage position in mm assumes 100 full steps per mm (1.8 deg, 2 mm).
Usage: devices.py [motor] [led] [lens]   (default: all three)"""
import json
import math
import os
import select
import signal
import struct
import sys
import time
import tty

DIR = os.environ.get("IMAGESPEC_DEVICE_DIR", "/tmp/imagespec")
STALE = 0.02  # seconds: an unfinished frame older than this is resynchronised (a pty delivers a write at once)


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def with_crc(msg):
    c = crc16(msg)
    return bytes(msg) + bytes((c & 0xFF, c >> 8))


class Profile:
    """Trapezoid move of dist pulses: from vmin accelerate at acc to v, cruise, decelerate at dec to 0."""

    def __init__(self, dist, vmin, v, acc, dec):
        v = max(v, 1.0)
        vmin = min(max(vmin, 0.0), v)
        acc, dec = max(acc, 1.0), max(dec, 1.0)
        self.dist, self.vmin, self.acc, self.dec = dist, vmin, acc, dec
        s1 = (v * v - vmin * vmin) / (2 * acc)
        s3 = v * v / (2 * dec)
        if dist <= 0:
            v, s1, s3 = vmin or v, 0.0, 0.0
        elif s1 + s3 > dist:  # triangle: peak speed below v
            v = math.sqrt((dist + vmin * vmin / (2 * acc)) / (1 / (2 * acc) + 1 / (2 * dec)))
            v = max(v, vmin)
            s1 = (v * v - vmin * vmin) / (2 * acc)
            s3 = min(v * v / (2 * dec), dist - s1)
        self.v, self.s1 = v, s1
        self.t1 = (v - vmin) / acc
        self.t2 = self.t1 + max(dist - s1 - s3, 0.0) / v
        self.t3 = self.t2 + (v - math.sqrt(max(v * v - 2 * dec * s3, 0.0))) / dec
        self.total = self.t3

    def pos(self, t):
        if t >= self.total:
            return self.dist
        if t <= self.t1:
            return self.vmin * t + self.acc * t * t / 2
        if t <= self.t2:
            return self.s1 + (t - self.t1) * self.v
        u = t - self.t2
        return min(self.s1 + (self.t2 - self.t1) * self.v + self.v * u - self.dec * u * u / 2, self.dist)


class Axis:
    """One motor driver. phys is the stage position in pulses (home switch at 0); registers 33-34 report
    phys - zero; writing registers 105-106 sets the reported position."""

    MICROSTEPS = (1, 2, 4, 8, 16)

    def __init__(self):
        self.hold = {26: 3, 85: 0, 86: 500, 91: 0, 92: 500, 93: 0, 94: 16, 95: 0, 96: 1000, 97: 0, 98: 1000,
                     108: 0, 109: 500, 110: 0, 111: 50}
        self.phys = 0.0
        self.zero = 0.0
        self.move = None  # (start time, start phys, sign, Profile or None for velocity mode, speed, extra busy time)

    def u32(self, reg):
        return (self.hold.get(reg, 0) << 16) | self.hold.get(reg + 1, 0)

    def s32(self, reg):
        v = self.u32(reg)
        return v - (1 << 32) if v & 0x80000000 else v

    def scale(self):
        return self.MICROSTEPS[self.hold.get(26, 3)] if self.hold.get(26, 3) < 5 else 8

    def now_pos(self):
        """Current phys position and remaining pulses (> 0 while moving); ends finished moves."""
        if not self.move:
            return self.phys, 0
        t0, p0, sign, prof, speed, extra = self.move
        t = time.monotonic() - t0
        if prof is None:
            return p0 + sign * speed * t, max(int(speed), 1)
        if t >= prof.total + extra:
            self.phys = p0 + sign * prof.dist
            if extra:  # homing done: the home switch is the origin
                self.phys = self.zero = 0.0
            self.move = None
            return self.phys, 0
        return p0 + sign * prof.pos(t), max(int(math.ceil(prof.dist - prof.pos(t))), 1)

    def start(self, target, speed_reg, extra=0.0):
        p, _ = self.now_pos()
        k = self.scale()
        prof = Profile(abs(target - p), self.u32(93) * k, self.u32(speed_reg) * k, self.u32(95) * k, self.u32(97) * k)
        self.phys = p
        self.move = (time.monotonic(), p, 1 if target >= p else -1, prof, 0, extra)

    def stop(self):
        self.phys, _ = self.now_pos()
        self.move = None

    def control(self, word):
        mode = self.hold.get(57, 1)
        p, busy = self.now_pos()
        sign = 1 if self.hold.get(82, 1) == 1 else -1
        if word == 6:
            self.stop()
        elif word == 0x0F and mode == 2:  # velocity mode
            self.stop()
            self.move = (time.monotonic(), self.phys, sign, None, (self.u32(85) or self.u32(91)) * self.scale(), 0)
        elif word == 0x1F and mode == 1:  # absolute
            self.start(self.s32(83) + self.zero, 91)
        elif word == 0x5F and mode == 1:  # relative, direction in register 82
            self.start(p + sign * self.s32(83), 91)
        elif word == 0x1F and mode == 3:  # homing (methods 17/18): to the switch at 0, then a short search
            self.start(0.0, 108, extra=0.2)

    def input_reg(self, reg):
        p, busy = self.now_pos()
        pos = int(round(p - self.zero)) & 0xFFFFFFFF
        return {0: 0, 1: 1, 33: pos >> 16, 34: pos & 0xFFFF, 35: busy >> 16, 36: busy & 0xFFFF}.get(reg, 0)

    def write(self, start, values):
        for i, v in enumerate(values):
            self.hold[start + i] = v
        if start <= 105 < start + len(values) or start <= 106 < start + len(values):
            p, _ = self.now_pos()
            self.zero = p - self.s32(105)
        if start <= 81 < start + len(values):
            self.control(self.hold[81])


class Port:
    def __init__(self, name):
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)
        self.link = os.path.join(DIR, name)
        if os.path.lexists(self.link):
            os.unlink(self.link)
        os.symlink(os.ttyname(self.slave), self.link)
        self.buf = bytearray()
        self.last = 0.0

    def feed(self):
        self.buf += os.read(self.master, 4096)
        self.last = time.monotonic()
        self.parse()

    def stale(self):
        if self.buf and time.monotonic() - self.last > STALE:
            del self.buf[0]
            self.parse()
            self.last = time.monotonic()

    def parse(self):
        while self.buf:
            n = self.frame_length()
            if n is None:  # not a frame start
                del self.buf[0]
                continue
            if len(self.buf) < n:
                return
            frame = bytes(self.buf[:n])
            if not self.valid(frame):
                del self.buf[0]
                continue
            del self.buf[:n]
            reply = self.answer(frame)
            if reply:
                os.write(self.master, reply)


class MotorPort(Port):
    def __init__(self, name):
        super().__init__(name)
        self.axes = {1: Axis(), 2: Axis()}

    def frame_length(self):
        if len(self.buf) >= 2 and self.buf[1] == 16:
            return 9 + self.buf[6] if len(self.buf) >= 7 else 9
        return 8

    def valid(self, frame):
        return crc16(frame[:-2]) == frame[-2] | frame[-1] << 8

    def answer(self, f):
        axis = self.axes.get(f[0])
        if axis is None:
            return None  # no such slave: silence
        fn = f[1]
        start, count = f[2] << 8 | f[3], f[4] << 8 | f[5]
        if fn in (3, 4):
            get = axis.input_reg if fn == 4 else (lambda r: axis.hold.get(r, 0))
            data = b"".join(struct.pack(">H", get(start + i)) for i in range(count))
            return with_crc(bytes((f[0], fn, 2 * count)) + data)
        if fn == 6:
            axis.write(start, [count])
            return f
        if fn == 16 and f[6] == 2 * count:
            axis.write(start, [f[7 + 2 * i] << 8 | f[8 + 2 * i] for i in range(count)])
            return with_crc(f[:6])
        return with_crc(bytes((f[0], fn | 0x80, 1 if fn not in (16,) else 3)))


def area_block(unit_type):
    """AREA_STRUCT (508 bytes, sequential layout) of a calibrated unit."""
    floats5 = lambda first: (first, 0.0, 0.0, 0.0, 0.0)
    return struct.pack("<BBB200sx" + "5f" * 6 + "3f24f2f2fhBxhhhhhhh2x10f",
                       0x55, unit_type, 1, b"",
                       *floats5(10.0), *floats5(0.0), *floats5(0.0), *floats5(60.0), *floats5(0.0), *floats5(0.0),
                       *([0.0] * 3), *([0.0] * 24), 0.0, 0.0,
                       0.1, 2.0,  # PixelPitch, Pitch
                       0, 1, 3, 50, 800, 500, 50, 1000, 1000,  # MotorDelay, DIR, Subdivision, speeds, ramps
                       *([0.0] * 10))


def device_info():
    """DEVICEINFO (168 bytes); Flag 0 leaves the serial-number checks off."""
    s = lambda text: text.encode().ljust(30, b"\0")
    return struct.pack("<BxH30s30s30s30s30sBBBxHHHHH", 0, 1, s("SIM0001"), s("SIM-IMG"), s("SIM0001"),
                       s("1.0"), s("1.0"), 0, 0, 0, 0, 0, 0, 0, 0)


def write_state(ports, last):
    state = {}
    for p in ports:
        name = os.path.basename(p.link)
        if isinstance(p, MotorPort):
            state[name] = {a: {"pulses": round(ax.now_pos()[0]), "mm": ax.now_pos()[0] / ax.scale() / 100,
                               "moving": ax.move is not None} for a, ax in p.axes.items()}
        else:
            state[name] = {"leds": {str(k): v for k, v in p.leds.items()}, "paddle": p.paddle,
                           "inner_white": p.inner_white, "focus": p.focus, "aperture": p.aperture}
    text = json.dumps(state, sort_keys=True)
    if text != last:
        tmp = os.path.join(DIR, "state.json.tmp")
        with open(tmp, "w") as f:
            f.write(text)
        os.replace(tmp, os.path.join(DIR, "state.json"))
    return text


class ControllerPort(Port):
    """The STM32 controller: 38-byte (01 ..) and 60-byte (BB/AA/12 ..) frames, 8-bit sum in the last byte."""

    def __init__(self, name, unit_type):
        super().__init__(name)
        self.area = bytearray(area_block(unit_type))
        self.info = bytearray(device_info())
        self.lens = bytearray(292)
        self.leds = {}
        self.paddle = "closed"
        self.inner_white = 70
        self.focus = 0
        self.aperture = 0

    def frame_length(self):
        return {0x01: 38, 0xBB: 60, 0xAA: 60, 0x12: 60}.get(self.buf[0])

    def valid(self, frame):
        return frame[-2] == 0xFF and sum(frame[:-1]) & 0xFF == frame[-1]

    @staticmethod
    def chunk(block, n, data=None):
        if data is not None:
            block[n * 50:n * 50 + 50] = data[:max(0, min(50, len(block) - n * 50))]
        return bytes(block[n * 50:n * 50 + 50]).ljust(50, b"\0")

    def answer(self, f):
        r = bytearray(f)
        if len(f) == 38:
            if f[1] in (2, 3):
                self.leds[f[2]] = f[1] == 2
            elif f[1] in (4, 5):
                self.paddle = "open" if f[1] == 4 else "closed"
        elif f[0] == 0xBB and f[1] == 0x21:
            self.inner_white = f[3]
        elif f[0] == 0xBB and f[1] == 0x30:
            r[3] = 1
            r[4:8] = struct.pack("<f", 100.0)  # raw laser reading
        elif f[0] == 0xBB and f[1] == 0x12:
            r[5:55] = self.chunk(self.info, f[2])
        elif f[0] == 0xAA and f[1] == 0x09:
            self.chunk(self.info, f[2], f[5:55])
        elif f[0] == 0x12:
            self.answer_12(f, r)
        r[-1] = sum(r[:-1]) & 0xFF
        return bytes(r)

    def answer_12(self, f, r):
        r[6] = 0  # status OK
        if f[1] == 0x03 or (f[1] == 0x02 and f[2] == 0x01):  # AREA / LENS_LENGHT blocks: read 01, write 00
            block = self.area if f[1] == 0x03 else self.lens
            read = f[2] == 0x01 if f[1] == 0x03 else f[3] == 0x01
            if f[4] != 0xFF:
                if read:
                    r[7:57] = self.chunk(block, f[4])
                else:
                    self.chunk(block, f[4], f[7:57])
        elif f[1] == 0x02:  # autofocus: laser distance and the lens position reached
            self.focus = 1500
            r[7:11] = struct.pack("<f", 150.0)
            r[11:13] = struct.pack("<h", self.focus)
        elif f[1] == 0x01:  # laser control / measure
            r[7:11] = struct.pack("<f", 150.0)
        elif f[1] == 0x00 and f[2] == 0x04:  # focus motor
            if f[3] == 0x00 or f[3] == 0x03:
                self.focus = 0
            elif f[3] == 0x02:
                step = struct.unpack("<h", f[5:7])[0]
                self.focus = {0: 0, 1: 3000, 2: self.focus + abs(step), 3: self.focus - abs(step)}.get(f[4], self.focus)  # the program sends "decrease" as a negative step
                self.focus = max(-32768, min(32767, self.focus))
            r[7:9] = struct.pack("<h", self.focus)
        elif f[1] == 0x00 and f[2] == 0x03:
            self.aperture = f[4] if f[3] == 0x01 else 0
        elif f[1] == 0x00 and f[2] == 0x02:
            r[7:10] = bytes((self.aperture, 0, 16))
        elif f[1] == 0x00 and f[2] == 0x01:
            r[7:9] = struct.pack("<h", 25)  # focal length, mm
        elif f[1] == 0x00 and f[2] == 0x00:
            r[7:14] = bytes((0x01, 0x19, 0x00, 0x0E, 0xA0, 0x00, 0x00))


def main(names):
    os.makedirs(DIR, exist_ok=True)
    makers = {"motor": lambda: MotorPort("motor"), "led": lambda: ControllerPort("led", 2),
              "lens": lambda: ControllerPort("lens", 1)}
    ports = [makers[n]() for n in names]
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        print("ready: " + " ".join(p.link for p in ports), flush=True)
        by_fd = {p.master: p for p in ports}
        state, written = None, 0.0
        while True:
            ready, _, _ = select.select(list(by_fd), [], [], 0.01)
            for fd in ready:
                by_fd[fd].feed()
            for p in ports:
                p.stale()
            if time.monotonic() - written >= 0.02:
                state, written = write_state(ports, state), time.monotonic()
    finally:
        for p in ports:
            if os.path.islink(p.link):
                os.unlink(p.link)


if __name__ == "__main__":
    main(sys.argv[1:] or ["motor", "led", "lens"])
