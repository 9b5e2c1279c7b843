#!/usr/bin/env python3
"""Stands in for an 8020M particle counter on a serial line, as 001_FTDriverModule8020M drives it.

It opens a pseudo-terminal, prints the name of its serial end (and writes it as the first line of
the file given with --cfg, i.e. <settings folder>FTDriverModule_8020M.cfg), answers the ASCII
commands the driver sends (each ends in CR; each answer ends in CR LF) and, while data
transmission is on (ZE), sends one concentration line per second from its own simulation:
the ambient concentration varies around --ambient; behind the mask it is ambient times --ratio.
The valve (VN = ambient tube, VF = mask tube) chooses which of the two is sent.
Lines "ambient N" or "ratio X" on standard input change the simulation while it runs
(e.g. "ratio 0" when the daily check asks for the HEPA filter on the mask tube); when standard
input is a pipe, its end stops the stand-in.
"""
import argparse, os, random, select, stat, sys, time, tty

p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
p.add_argument("--ambient", type=float, default=3000.0, help="mean ambient concentration (particles/cc)")
p.add_argument("--ratio", type=float, default=0.005, help="mask / ambient concentration ratio")
p.add_argument("--serial", default="21105", help="serial number answered to RDSN")
p.add_argument("--firmware", default="1.06.2", help="firmware version answered to FWVER")
p.add_argument("--cfg", help="file whose first line gets the pty name")
args = p.parse_args()

master, slave = os.openpty()
tty.setraw(slave)  # the slave end stays open here, so the line survives the driver closing it
name = os.ttyname(slave)
if args.cfg:
    with open(args.cfg, "w") as f:
        f.write(name + "\n")
print(name, flush=True)

sim = {"ambient": args.ambient, "ratio": args.ratio}
external = False    # J/G: under control of the PC
streaming = False   # ZE/ZD: one data line per second
ambient_valve = True
next_line = 0.0


def concentration():
    amb = max(0.0, random.gauss(sim["ambient"], sim["ambient"] ** 0.5))
    return amb if ambient_valve else amb * sim["ratio"]


def answer(cmd):
    global external, streaming, ambient_valve, next_line
    if cmd == "J":
        reply = "EJ" if external else "OK"
        external = True
    elif cmd == "G":
        external, reply = False, "G"
    elif cmd == "ZD":
        streaming, reply = False, "ZD"
    elif cmd == "ZE":
        if not streaming:
            next_line = time.monotonic() + 1.0
        streaming, reply = True, "ZE"
    elif cmd in ("VN", "VF"):
        ambient_valve, reply = cmd == "VN", cmd
    elif cmd == "R":
        reply = "RGG"  # battery good, alcohol good
    elif cmd.startswith("B") and cmd[1:].isdigit():
        reply = cmd
    elif cmd == "RDSN":
        reply = "RDSN " + args.serial
    elif cmd == "FWVER":
        reply = "FWVER " + args.firmware
    else:
        reply = "E"
    return reply


inputs = [master] + ([0] if sys.stdin else [])
buf = control = b""
while True:
    timeout = max(0.0, next_line - time.monotonic()) if streaming else None
    ready, _, _ = select.select(inputs, [], [], timeout)
    if 0 in ready:
        data = os.read(0, 1024)
        if not data:
            if stat.S_ISFIFO(os.fstat(0).st_mode):
                break  # the program that started it through a pipe has gone
            inputs.remove(0)
        control += data
        while b"\n" in control:
            line, control = control.split(b"\n", 1)
            key, _, value = line.decode().strip().partition(" ")
            if key in sim:
                sim[key] = float(value)
    if master in ready:
        buf += os.read(master, 1024)
        while b"\r" in buf:
            cmd, buf = buf.split(b"\r", 1)
            cmd = cmd.decode("ascii", "replace").strip()
            if cmd:
                os.write(master, (answer(cmd) + "\r\n").encode("ascii"))
    if streaming and time.monotonic() >= next_line:
        os.write(master, ("%.2f\r\n" % concentration()).encode("ascii"))
        next_line += 1.0
