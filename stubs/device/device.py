#!/usr/bin/env python3
"""Stand-in for the device on the serial line: a TI C2000 part (boot ROM, then the loader that its
boot file starts) or, with --stm32, an STM32 part's loader. It speaks the bootloader as the
program's SerialService does:

C2000: answers the 0x41 handshake with 0x41, echoes the boot bytes and, once they stop, sends its
version frame (0x10). Frames are AA len type data... crcLo crcHi, len counting type, data and CRC.
STM32: no handshake or boot; frames are AA model len type data... crcLo crcHi, the model being
the one it gives in its 0x11 answer.

Each command is acknowledged as AA [model] 04 type status CRC. 0x05 sends a random byte C; 0x20
is accepted only with the key that BuildKey's rule gives for C, after which both ways are
encrypted as Common does. Erasing, writing records (0x03) and the check (0x06, 0x07) need that
key. Exit (01 04) leaves boot. A frame with a bad CRC is answered with a resend request (FF 01).

What it holds is written to the memory file after each command, as JSON: records by address,
the check, the unlock key and how often it left boot.

Usage: device.py TTY [--stm32] [--memory FILE]
"""
import json
import os
import random
import select
import sys
import tty

A1, A2, B = 0x5A, 0x3C, 0xA7
MODEL = 0x32
VERSION = 0x15


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def build_key(c):
    return bytes([c ^ A1, (c + A2) & 0xFF, c ^ B, ~c & 0xFF])


def encrypt(data):
    return bytes((((d ^ A1) + A2) & 0xFF) ^ B for d in data)


def decrypt(data):
    return bytes((((d ^ B) - A2) & 0xFF) ^ A1 for d in data)


class Device:
    def __init__(self, fd, stm32, memory):
        self.fd, self.stm32, self.memory = fd, stm32, memory
        self.state = "loader" if stm32 else "idle"
        self.booted = False
        self.buffer = b""
        self.random = None
        self.encrypted = False
        self.held = {"records": {}, "check": None, "unlock": None, "exits": 0}
        self.save()

    def save(self):
        if self.memory:
            with open(self.memory + ".tmp", "w") as f:
                json.dump(self.held, f)
            os.replace(self.memory + ".tmp", self.memory)

    def send(self, data):
        os.write(self.fd, data)

    def reply(self, kind, status):
        payload = bytes([kind, status])
        if self.encrypted:
            payload = encrypt(payload)
        head = bytes([0xAA, MODEL, 4]) if self.stm32 else bytes([0xAA, 4])
        frame = head + payload
        crc = crc16(frame)
        self.send(frame + bytes([crc & 0xFF, crc >> 8]))

    def run(self):
        while True:
            ready, _, _ = select.select([self.fd], [], [], 0.3)
            if not ready:
                if self.state == "boot" and self.booted:
                    self.state = "loader"
                    self.reply(0x10, VERSION)
                continue
            data = os.read(self.fd, 4096)
            if self.state == "idle":
                if 0x41 in data:
                    self.send(b"\x41")
                    self.state, self.booted = "boot", False
            elif self.state == "boot":
                self.send(data)
                self.booted = True
            else:
                self.buffer += data
                self.frames()

    def frames(self):
        head = 3 if self.stm32 else 2
        while True:
            start = self.buffer.find(b"\xAA")
            if start < 0:
                self.buffer = b""
                return
            self.buffer = self.buffer[start:]
            if len(self.buffer) < head or len(self.buffer) < head + self.buffer[head - 1]:
                return
            frame = self.buffer[:head + self.buffer[head - 1]]
            self.buffer = self.buffer[len(frame):]
            if crc16(frame[:-2]) != frame[-2] | frame[-1] << 8:
                self.reply(0xFF, 0x01)
                continue
            payload = frame[head:-2]
            if self.encrypted:
                payload = decrypt(payload)
            self.command(payload[0], payload[1:])
            self.save()

    def command(self, kind, data):
        held = self.held
        if kind == 0x01 and data[:1] == b"\x04":
            self.reply(0x01, 0x01)
            held["exits"] += 1
            self.encrypted = False
            self.state = "loader" if self.stm32 else "idle"
        elif kind == 0x01:
            if self.encrypted and data[:1] == b"\x02":
                held["records"], held["check"] = {}, None
            self.reply(0x01, 1 if self.encrypted else 0)
        elif kind == 0x02:
            held["unlock"] = data.hex().upper()
            self.reply(0x02, 0x01)
        elif kind == 0x03:
            if self.encrypted:
                held["records"][data[:4].hex().upper()] = data[5:].hex().upper()
            self.reply(0x03, 1 if self.encrypted else 0)
        elif kind == 0x04:
            self.reply(0x04, 0x01)
        elif kind == 0x05:
            self.random = random.randrange(1, 256)
            self.reply(0x05, self.random)
        elif kind in (0x06, 0x07):
            if self.encrypted:
                held["check"] = data.hex().upper()
            self.reply(kind, 1 if self.encrypted else 0)
        elif kind == 0x10:
            self.reply(0x10, VERSION)
        elif kind == 0x11:
            self.reply(0x11, 0x01)
        elif kind == 0x20:
            accepted = self.random is not None and data == build_key(self.random)
            self.reply(0x20, 1 if accepted else 0)
            self.encrypted = accepted


if __name__ == "__main__":
    args = sys.argv[1:]
    memory = args[args.index("--memory") + 1] if "--memory" in args else None
    fd = os.open(args[0], os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    Device(fd, "--stm32" in args, memory).run()
