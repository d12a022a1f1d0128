#!/usr/bin/env python3
"""Stand-in for one pod's network relay board (a device, not rebuilt here).

Usage: python3 stubs/pod_device.py ADDRESS [CELSIUS]
Listens on port 80 of ADDRESS (a loopback address such as 127.0.0.2) and answers
GET /status.xml?r1=0|1&r2=0|1: each request sets the two relays ('1' on, '0' off) and the reply
is <Monitor> with Relay1, Relay2 (ON/OFF) and Temperature1 (Celsius, e.g. 25.0C).
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

relays = {"r1": "0", "r2": "0"}
celsius = float(sys.argv[2]) if len(sys.argv) > 2 else 25.0


class Board(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path != "/status.xml":
            self.send_error(404)
            return
        for name, values in parse_qs(url.query).items():
            if name in relays and values[-1] in ("0", "1"):
                relays[name] = values[-1]
        state = {"1": "ON", "0": "OFF"}
        body = ("<Monitor><Relay1>%s</Relay1><Relay2>%s</Relay2><Temperature1>%.1fC</Temperature1></Monitor>"
                % (state[relays["r1"]], state[relays["r2"]], celsius)).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    HTTPServer((sys.argv[1], 80), Board).serve_forever()
