#!/usr/bin/env python3
"""Stand-in for the three outside services FolderProtect talks to, on this machine only.

- The licence server (http://203.0.113.25/prg/sp_*.asp): ALWAYS refuses, with every field the program
  reads present and zeroed. No setting, file or argument makes it accept.
- The update server (http://203.0.113.10): serves the folder given by --updates, one sub-folder per
  version ("1.0.0.1/{programdata}/PartWinClass/..."); the newest version's files are listed, each file
  is answered as a zip holding it, and the version chosen per licence key is kept.
- The broker service (named pipe --pipe, a Unix socket /tmp/CoreFxPipe_<name> under Mono): answers
  "[MoveFileEx]\\ttemp\\tlocal\\tflags" by moving the file, with "true" or "false".

The program's App.config names 127.0.0.1:PORT as its HTTP proxy, so its requests for the fixed
addresses arrive here; nothing is sent to them.
"""
import argparse, io, json, os, shutil, socket, socketserver, threading, zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlparse

MOVEFILE_REPLACE_EXISTING = 1

ZEROED = {"ProdType": "", "IsExpired": 0, "UnixExpireDate": 0, "ExpireRemainDay": 0, "USBRemainCount": 0,
          "UnlimitedLicense": 0, "EventPage": "", "PayPage": "", "EMail": "", "MS2007-PDF": "", "OpenOffice": "",
          "Link_LicenseKey": "", "Link_SerialNo": "", "Link_PurchaseDate": 0, "Link_LinkDate": 0,
          "Link_YearCount": 0, "Link_USBCount": 0, "PurchaseCount": 0, "UsedCount": 0,
          "PolicyFile": "", "PolicyTime": 0}
REFUSALS = {"sp_checkproduct_ver.asp": 1, "sp_linklicensekey_multi.asp": 2, "sp_linklicensekey_available.asp": 2,
            "sp_checklicense.asp": -1, "sp_getlicensekey.asp": 1, "sp_getpassword.asp": 1,
            "sp_setserverpolicyinfo.asp": 1, "sp_getserverpolicyinfo.asp": 1}


def version_key(name):
    return tuple(int(p) for p in name.split("."))


class Updates:
    def __init__(self, folder):
        self.folder = folder
        self.choices = {}  # licence key -> (IsAutoVersionUp, CurrentVersionNo)
        self.lock = threading.Lock()

    def versions(self):
        if not self.folder or not os.path.isdir(self.folder):
            return []
        names = [n for n in os.listdir(self.folder) if os.path.isdir(os.path.join(self.folder, n))]
        return sorted((n for n in names if all(p.isdigit() for p in n.split("."))), key=version_key)

    def newest_files(self):
        versions = self.versions()
        if not versions:
            return []
        root = os.path.join(self.folder, versions[-1])
        files = []
        for folder, _, names in os.walk(root):
            for name in sorted(names):
                rel = os.path.relpath(os.path.join(folder, name), root).replace(os.sep, "/")
                files.append({"LocalPath": rel.replace("/", "\\"), "ServerPath": "/files/%s/%s" % (versions[-1], quote(rel)),
                              "FileName": name, "Method": "S", "VersionNo": versions[-1],
                              "Size": os.path.getsize(os.path.join(folder, name)), "IsExec": 0, "NeedMessage": 1})
        return files

    def zipped(self, server_path):
        parts = unquote(server_path).split("/", 3)  # "", "files", version, relative path
        if len(parts) < 4 or parts[2] not in self.versions():
            return None
        path = os.path.realpath(os.path.join(self.folder, parts[2], parts[3]))
        if not path.startswith(os.path.realpath(self.folder) + os.sep) or not os.path.isfile(path):
            return None
        data = io.BytesIO()
        with zipfile.ZipFile(data, "w") as zf:
            zf.write(path, os.path.basename(path))
        return data.getvalue()

    def version_list(self, key):
        with self.lock:
            auto, current = self.choices.get(key, (0, ""))
        return [{"IsAutoVersionUp": auto, "CurrentVersionNo": current, "MainVersionNo": v,
                 "PatchDownloadURL": "/files/%s/" % v} for v in self.versions()]

    def save(self, key, auto, version):
        if version not in self.versions():
            return 1
        with self.lock:
            self.choices[key] = (1 if auto == "1" else 0, version)
        return 0


class Handler(BaseHTTPRequestHandler):
    updates = None

    def answer(self, code, body, content_type="application/json; charset=utf-8"):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def answer_json(self, value):
        self.answer(200, json.dumps(value).encode("utf-8"))

    def do_POST(self):
        name = urlparse(self.path).path.rsplit("/", 1)[-1].lower()
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True).items()}
        if name in REFUSALS:
            self.answer_json(dict(ZEROED, ErrorCode=REFUSALS[name]))
        elif name == "sp_versionup.asp":
            self.answer_json(self.updates.newest_files())
        elif name == "sp_versionup_list.asp":
            self.answer_json(self.updates.version_list(form.get("LK", "")))
        elif name == "sp_versionup_set.asp":
            self.answer_json({"ErrorCode": self.updates.save(form.get("LK", ""), form.get("IsVersionUp", "0"), form.get("VersionNo", ""))})
        else:
            self.answer(404, b"")

    def do_GET(self):
        data = self.updates.zipped(urlparse(self.path).path)
        if data is None:
            self.answer(404, b"")
        else:
            self.answer(200, data, "application/zip")


def move_file(temp, local, flags):
    temp, local = temp.replace("\\", "/"), local.replace("\\", "/")
    if not os.path.isfile(temp) or (os.path.exists(local) and not flags & MOVEFILE_REPLACE_EXISTING):
        return False
    try:
        shutil.move(temp, local)
        return True
    except OSError:
        return False


class BrokerHandler(socketserver.StreamRequestHandler):
    def handle(self):
        items = self.rfile.readline().decode("utf-8").rstrip("\r\n").split("\t")
        ok = len(items) == 4 and items[0] == "[MoveFileEx]" and items[3].isdigit() and move_file(items[1], items[2], int(items[3]))
        self.wfile.write(b"true\n" if ok else b"false\n")


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=18080)
    parser.add_argument("--updates", default="", help="folder with one sub-folder per version")
    parser.add_argument("--pipe", default="FolderProtectBroker", help="the broker's pipe name")
    args = parser.parse_args()

    Handler.updates = Updates(args.updates)
    pipe_path = "/tmp/CoreFxPipe_" + args.pipe
    if os.path.exists(pipe_path):
        os.unlink(pipe_path)
    broker = socketserver.ThreadingUnixStreamServer(pipe_path, BrokerHandler)
    threading.Thread(target=broker.serve_forever, daemon=True).start()
    try:
        ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
    finally:
        broker.server_close()
        os.unlink(pipe_path)


if __name__ == "__main__":
    main()
