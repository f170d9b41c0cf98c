#!/usr/bin/env python3
"""Stand-in chip, not part of the program: a microcontroller in its boot loader behind a serial
port, for running and testing Boot-Tool-V1 without hardware.

It opens a pseudo-terminal, keeps its slave end open, and links the path given as the first
argument to it: that path is the port name to type into 端口号. It answers each 64-byte packet
with the 16-bit sum of the 64 bytes received in bytes 0-3 and the packet's number + 1 in bytes
4-7; GET_FWVER gets the firmware version byte at byte 8, GET_DEVICEID the chip ID at bytes 8-11.
UPDATE_APROM and the RESEND_PACKET packets after it carry the image, up to the length given in
the first packet; once complete it is written to the file given with --aprom. RUN_APROM is not
answered, as the chip then starts its application. A line is printed for each command handled.
--gap sends each reply but CONNECT's in two halves that far apart, as a slow line delivers it;
--drop leaves that CMD_RESEND_PACKET (1 for the first) unanswered, as if it were lost.

Usage: python3 stubs/isp_device.py PORT [--fw 0x23] [--id 0x00005A00] [--aprom FILE] [--gap MS] [--drop N]
"""
import argparse
import os
import pty
import signal
import struct
import sys
import time
import tty

NAMES = {0xA0: "CMD_UPDATE_APROM", 0xA6: "CMD_GET_FWVER", 0xAB: "CMD_RUN_APROM",
         0xAE: "CMD_CONNECT", 0xAF: "CMD_DISCONNECT", 0xB1: "CMD_GET_DEVICEID",
         0xFF: "CMD_RESEND_PACKET"}


def main():
    parser = argparse.ArgumentParser(description="Stand-in chip behind a pseudo-terminal.")
    parser.add_argument("port", help="path of the link to create; type it into 端口号")
    parser.add_argument("--fw", type=lambda s: int(s, 0), default=0x23, help="firmware version byte")
    # 0x00005A00 is listed in src/config.ini.
    parser.add_argument("--id", type=lambda s: int(s, 0), default=0x00005A00, help="chip ID")
    parser.add_argument("--aprom", help="file that receives the programmed image")
    parser.add_argument("--gap", type=int, default=0, help="milliseconds between the halves of a reply")
    parser.add_argument("--drop", type=int, default=0, help="number of the data packet left unanswered")
    args = parser.parse_args()

    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)
    print("ready on " + args.port, flush=True)

    received = b""
    image = b""
    length = 0
    resends = 0
    try:
        while True:
            received += os.read(master, 4096)
            while len(received) >= 64:
                packet, received = received[:64], received[64:]
                command, number = struct.unpack_from("<II", packet, 0)
                print("%s packet %d" % (NAMES.get(command, "0x%X" % command), number), flush=True)
                reply = bytearray(64)
                struct.pack_into("<II", reply, 0, sum(packet) & 0xFFFF, number + 1)
                if command == 0xA6:
                    reply[8] = args.fw
                elif command == 0xB1:
                    struct.pack_into("<I", reply, 8, args.id)
                elif command == 0xA0:
                    length = struct.unpack_from("<I", packet, 12)[0]
                    image = packet[16:16 + length]
                elif command == 0xFF:
                    resends += 1
                    if resends == args.drop:
                        continue
                    image += packet[8:8 + length - len(image)]
                elif command == 0xAB:
                    continue
                if command in (0xA0, 0xFF) and len(image) == length and args.aprom:
                    with open(args.aprom, "wb") as f:
                        f.write(image)
                    print("APROM written: %d bytes" % length, flush=True)
                if args.gap and command != 0xAE:
                    os.write(master, bytes(reply[:32]))
                    time.sleep(args.gap / 1000)
                    reply = reply[32:]
                os.write(master, bytes(reply))
    finally:
        os.remove(args.port)


if __name__ == "__main__":
    try:
        main()
    except KeyboardInterrupt:
        sys.exit(0)
