#!/usr/bin/env python3
"""Stand-in for the maker's web service, which can't be had here.

Answers the calls that the program posts to BaseUrl + name (login, findBootList, findProductByPc,
getShaoLuMsg, addBurnNum, getHexFileByPc) on 127.0.0.1, and serves the boot files at /boot/NAME,
from its own data files in data/: products.json, auths.json (burn counts are kept in memory from
there) and the boot/ folder.

login is a sign-in stand-in: the client encrypts the user name and password with the maker's RSA
public key, and the private key is not in the code, so a post carrying username, password and uuid
signs in. getHexFileByPc is the burn licence: it is always refused (status "4").

Usage: server.py PORT
"""
import hashlib
import json
import os
import sys
import threading
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
BOOT = os.path.join(DATA, "boot")
CALLS = ("login", "findBootList", "findProductByPc", "getShaoLuMsg", "addBurnNum", "getHexFileByPc")


def load(name):
    with open(os.path.join(DATA, name), encoding="utf-8") as f:
        return json.load(f)


class Service:
    def __init__(self):
        self.lock = threading.Lock()
        self.vkeys = set()
        self.products = load("products.json")
        self.auths = load("auths.json")

    def login(self, form, host):
        if not all(form.get(k) for k in ("username", "password", "uuid")):
            return {"status": "2"}
        vkey = uuid.uuid4().hex
        with self.lock:
            self.vkeys.add(vkey)
        return {"status": "1", "vkey": vkey}

    def findBootList(self, form, host):
        content = []
        for name in sorted(os.listdir(BOOT)):
            with open(os.path.join(BOOT, name), "rb") as f:
                md5 = hashlib.md5(f.read()).hexdigest()
            content.append({"bootName": name, "MD5": md5, "bootUrl": "http://%s/boot/%s" % (host, quote(name))})
        return {"status": "1", "content": content}

    def findProductByPc(self, form, host):
        if not self.known(form):
            return {"status": "2"}
        return {"status": "1", "content": self.products}

    def getShaoLuMsg(self, form, host):
        if not self.known(form):
            return {"status": "2", "list": []}
        with self.lock:
            return {"status": "1", "list": [dict(a) for a in self.auths]}

    def addBurnNum(self, form, host):
        if not self.known(form):
            return {"status": "2"}
        with self.lock:
            for auth in self.auths:
                if str(auth["authId"]) == form.get("authId"):
                    auth["burnNum"] += 1
                    return {"status": "1", "burnNum": str(auth["burnNum"])}
        return {"status": "5"}

    def getHexFileByPc(self, form, host):
        return {"status": "4"}

    def known(self, form):
        with self.lock:
            return form.get("vkey") in self.vkeys


class Handler(BaseHTTPRequestHandler):
    service = None

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8")).items()}
        name = self.path.rstrip("/").rsplit("/", 1)[-1]
        if name not in CALLS:
            return self.send_error(404)
        answer = getattr(self.service, name)(form, self.headers["Host"])
        self.reply(json.dumps(answer).encode("utf-8"), "application/json")

    def do_GET(self):
        name = unquote(self.path[len("/boot/"):]) if self.path.startswith("/boot/") else ""
        path = os.path.join(BOOT, name)
        if not name or "/" in name or not os.path.isfile(path):
            return self.send_error(404)
        with open(path, "rb") as f:
            self.reply(f.read(), "application/octet-stream")

    def reply(self, body, kind):
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    Handler.service = Service()
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
