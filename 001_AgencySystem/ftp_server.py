#!/usr/bin/python3
"""The FTP server that FTPLayout talks to, on 127.0.0.1:21, with FTPLayout's two accounts.

Usage: /usr/bin/python3 ftp_server.py ROOT   (Debian's python3-pyftpdlib)
"""
import os
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

root = os.path.abspath(sys.argv[1])
for folder in ("restaurants", "notSorted"):
    os.makedirs(os.path.join(root, folder), exist_ok=True)

authorizer = DummyAuthorizer()
authorizer.add_user("ftpWriter", "<FTP_PASSWORD>", root, perm="elradfmw")
authorizer.add_user("ftpReader", "<FTP_PASSWORD>", root, perm="elr")
handler = FTPHandler
handler.authorizer = authorizer
FTPServer(("127.0.0.1", 21), handler).serve_forever()
