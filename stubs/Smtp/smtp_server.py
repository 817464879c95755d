#!/usr/bin/env python3
"""Stand-in for the mail server: a small SMTP server on 127.0.0.1 (port 587 by default) for "Pošalji na mail".
EHLO, STARTTLS (TLS 1.0 allowed), AUTH LOGIN/PLAIN (any login), MAIL, RCPT, DATA, RSET, NOOP, QUIT.
Each message is saved whole as NNN.eml in the folder named on the command line.
Its certificate for localhost (localhost.crt beside the messages) is made when it starts, when missing.

usage: smtp_server.py FOLDER [PORT]"""
import os, socketserver, ssl, subprocess, sys

folder = sys.argv[1]
port = int(sys.argv[2]) if len(sys.argv) > 2 else 587
os.makedirs(folder, exist_ok=True)
cert, key = os.path.join(folder, "localhost.crt"), os.path.join(folder, "localhost.key")
if not os.path.exists(cert):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "365", "-keyout", key, "-out", cert,
                    "-subj", "/O=WelviLio %d/CN=localhost" % os.getpid(), "-addext", "subjectAltName=DNS:localhost"], check=True, capture_output=True)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.minimum_version = ssl.TLSVersion.TLSv1
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(cert, key)


class Session(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode())
        self.wfile.flush()

    def read(self):
        line = self.rfile.readline()
        if not line:
            raise ConnectionError
        return line.decode("utf-8", "replace").rstrip("\r\n")

    def handle(self):
        secure = False
        self.reply("220 localhost ESMTP")
        try:
            while True:
                line = self.read()
                verb = line.split(" ")[0].upper()
                if verb in ("EHLO", "HELO"):
                    self.reply("250-localhost" if verb == "EHLO" else "250 localhost")
                    if verb == "EHLO":
                        if not secure:
                            self.reply("250-STARTTLS")
                        self.reply("250 AUTH LOGIN PLAIN")
                elif verb == "STARTTLS" and not secure:
                    self.reply("220 Ready to start TLS")
                    self.request = context.wrap_socket(self.request, server_side=True)
                    self.rfile, self.wfile = self.request.makefile("rb"), self.request.makefile("wb")
                    secure = True
                elif verb == "AUTH":
                    words = line.split(" ")
                    if words[1].upper() == "LOGIN":
                        self.reply("334 VXNlcm5hbWU6")
                        self.read()
                        self.reply("334 UGFzc3dvcmQ6")
                        self.read()
                    elif len(words) == 2:
                        self.reply("334 ")
                        self.read()
                    self.reply("235 Authentication successful")
                elif verb == "DATA":
                    self.reply("354 End data with <CR><LF>.<CR><LF>")
                    lines = []
                    while (line := self.read()) != ".":
                        lines.append(line[1:] if line.startswith("..") else line)
                    number = len([n for n in os.listdir(folder) if n.endswith(".eml")]) + 1
                    with open(os.path.join(folder, "%03d.eml" % number), "w", encoding="utf-8") as f:
                        f.write("\r\n".join(lines) + "\r\n")
                    self.reply("250 OK")
                elif verb == "QUIT":
                    self.reply("221 Bye")
                    return
                elif verb in ("MAIL", "RCPT", "RSET", "NOOP"):
                    self.reply("250 OK")
                else:
                    self.reply("502 Command not implemented")
        except (ConnectionError, ssl.SSLError, OSError):
            pass


socketserver.ThreadingTCPServer.allow_reuse_address = True
with socketserver.ThreadingTCPServer(("127.0.0.1", port), Session) as server:
    print("SMTP stand-in listening on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
