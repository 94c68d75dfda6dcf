# Stand-in for www.bing.com: an HTTP proxy on 127.0.0.1 serving a home page and its image.
# Usage: python3 stubs/bing.py PORT IMAGE
import os, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer

image = sys.argv[2]
address = "/az/hprichbg/rb/" + os.path.basename(image)


class Bing(BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        if path in ("", "/"):
            body = ("<html><script>g_img={url:'%s',id:'bgDiv'};</script></html>" % address).encode()
        elif path == address:
            body = open(image, "rb").read()
        else:
            return self.send_error(404)
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Bing).serve_forever()
