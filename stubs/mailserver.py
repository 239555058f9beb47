#!/usr/bin/env python3
"""Mail-server stand-in for this machine (not a real mail service): an SMTP server on
localhost:587 with STARTTLS (TLS 1.0 allowed, for Mono's SmtpClient) that delivers nothing and
keeps each message it receives as a numbered .eml file in the folder it is given. It checks no
account: any login over TLS is accepted.
Run with Debian's python3 and python3-aiosmtpd:
    /usr/bin/python3 stubs/mailserver.py FOLDER CERT KEY"""
import os
import ssl
import sys
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult


class Keep:
    def __init__(self, folder):
        self.folder = folder

    async def handle_DATA(self, server, session, envelope):
        count = len(os.listdir(self.folder))
        with open(os.path.join(self.folder, "%04d.eml" % (count + 1)), "wb") as out:
            out.write(envelope.original_content)
        return "250 OK"


def accept_login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)


def main():
    folder, cert, key = sys.argv[1:4]
    os.makedirs(folder, exist_ok=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.minimum_version = ssl.TLSVersion.TLSv1
    context.set_ciphers("DEFAULT:@SECLEVEL=0")
    context.load_cert_chain(cert, key)
    controller = Controller(Keep(folder), hostname="localhost", port=587, tls_context=context, require_starttls=True,
                            authenticator=accept_login)
    controller.start()
    try:
        while True:
            time.sleep(3600)
    finally:
        controller.stop()


if __name__ == "__main__":
    main()
