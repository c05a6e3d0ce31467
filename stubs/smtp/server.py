"""SMTP stand-in: a small SMTP server on this machine that takes the place of the user's mail
server, for trying and testing the program's sending. Built on aiosmtpd (Debian: python3-aiosmtpd).

    /usr/bin/python3 server.py PORT MAILDIR [USER PASSWORD] [--tls]

Listens on 127.0.0.1 at PORT and keeps each message it receives as a file in the maildir
MAILDIR (new/). Given USER and PASSWORD it offers AUTH, also without TLS, and accepts that pair
only. With --tls the connection is implicit TLS from the start (as on port 465), with a
self-signed certificate that openssl makes when the server starts.
"""
import os
import ssl
import subprocess
import sys
import tempfile
import time

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult, LoginPassword


def main():
    args = [a for a in sys.argv[1:] if a != "--tls"]
    port, maildir = int(args[0]), args[1]
    user = args[2].encode() if len(args) > 3 else None
    password = args[3].encode() if len(args) > 3 else None

    def authenticator(server, session, envelope, mechanism, auth_data):
        ok = isinstance(auth_data, LoginPassword) and (auth_data.login, auth_data.password) == (user, password)
        return AuthResult(success=ok, handled=False)

    context = None
    if "--tls" in sys.argv:
        folder = tempfile.mkdtemp()
        cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "1",
                        "-subj", "/CN=localhost", "-keyout", key, "-out", cert],
                       check=True, capture_output=True)
        context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
        context.load_cert_chain(cert, key)

    options = {"authenticator": authenticator, "auth_require_tls": False} if user else {}
    controller = Controller(Mailbox(maildir), hostname="127.0.0.1", port=port,
                            ssl_context=context, server_hostname="localhost", **options)
    controller.start()
    print("listening on 127.0.0.1:%d" % port, flush=True)
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass
    finally:
        controller.stop()


if __name__ == "__main__":
    main()
