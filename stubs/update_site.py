#!/usr/bin/env python3
"""Stand-in for the product's web site, for GarsaRa's update check.

It answers every GET, for any path, with a page that holds the version given on the command
line between <version> and </version>. It also answers requests sent to it as a proxy (an absolute
address in the request line), so http_proxy=http://127.0.0.1:PORT points GarsaRa at it.

Usage: python3 stubs/update_site.py VERSION [PORT]   (PORT defaults to 8080)
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Page(BaseHTTPRequestHandler):
    def do_GET(self):
        body = f"<html><body><p>Current version: <version>{sys.argv[1]}</version></p></body></html>".encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8080), Page).serve_forever()
