# Stand-in for AutoCopier's update server (http://www.updates.example/Apps/AutoCopier/): an HTTP proxy on
# 127.0.0.1 (AutoCopier is run with http_proxy pointing here) answering .../latestversion.txt and
# .../latestchanges.txt with the files of those names beside this script. Usage: server.py PORT
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        name = self.path.rsplit("/", 1)[-1]
        if name not in ("latestversion.txt", "latestchanges.txt"):
            self.send_error(404)
            return
        with open(os.path.join(HERE, name), "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
