# Stand-in for the update site: serves stubs/site by the path of each URL, reached as the program's HTTP proxy
# (http_proxy=http://127.0.0.1:8765) on loopback. Usage: python3 stubs/site.py [port]
import functools, http.server, os, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()


folder = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'site')
port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
http.server.ThreadingHTTPServer(('127.0.0.1', port), functools.partial(Handler, directory=folder)).serve_forever()
