#!/usr/bin/env python3
"""Stand-in for the vendor's ReportErr SOAP web service and its jump station, for runs and tests
on this machine only.

usage: report_service.py PORT FOLDER

Listens on 127.0.0.1:PORT. GET on /find/ErrorReporterService or /find/ErrorReporterTestService
redirects to the production (/et-service/ReportErr.asmx) or the test (/ET-Service/ReportErr.asmx)
service address; GET on a service address answers 200. A POST of the document/literal SOAP call
ReportError (namespace below) to a service address reads the Errors rows of the DataSet it carries.
Exactly one row with an ApplicationID is stored as FOLDER/production/report-N.json or
FOLDER/test/report-N.json and answered "0"; anything else is answered with what is wrong.
"""
import json
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SERVICE_NS = "http://tempuri.org/"
SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/"
DIFFGRAM_NS = "urn:schemas-microsoft-com:xml-diffgram-v1"
JUMP_STATIONS = {"/find/ErrorReporterService": "/et-service/ReportErr.asmx",
                 "/find/ErrorReporterTestService": "/ET-Service/ReportErr.asmx"}
SERVICES = {"/et-service/ReportErr.asmx": "production", "/ET-Service/ReportErr.asmx": "test"}


def local_name(tag):
    return tag.rsplit("}", 1)[-1]


def read_errors_rows(body):
    """The Errors rows of the call's DataSet, each as {column: text}."""
    call = ET.fromstring(body).find(f"{{{SOAP_NS}}}Body/{{{SERVICE_NS}}}ReportError")
    if call is None:
        raise ValueError(f"the request holds no ReportError call in namespace {SERVICE_NS}")
    diffgram = call.find(f"{{{SERVICE_NS}}}errorReport/{{{DIFFGRAM_NS}}}diffgram")
    if diffgram is None:
        raise ValueError("the ReportError call carries no DataSet diffgram")
    data_sets = [child for child in diffgram if not child.tag.startswith(f"{{{DIFFGRAM_NS}}}")]
    return [{local_name(field.tag): field.text or "" for field in row}
            for data_set in data_sets for row in data_set if local_name(row.tag) == "Errors"]


def store_report(folder, body):
    """Stores the one report that body carries; returns "0", or else what is wrong."""
    try:
        rows = read_errors_rows(body)
    except (ET.ParseError, ValueError) as error:
        return f"Bad request: {error}"
    if len(rows) != 1:
        return f"Expected exactly one Errors row, got {len(rows)}"
    if not rows[0].get("ApplicationID"):
        return "The Errors row has no ApplicationID"
    os.makedirs(folder, exist_ok=True)
    path = os.path.join(folder, f"report-{len(os.listdir(folder)) + 1}.json")
    with open(path, "w", encoding="utf-8") as f:
        json.dump(rows[0], f, indent=1)
    return "0"


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path in JUMP_STATIONS:
            self.send_response(302)
            self.send_header("Location", f"http://{self.headers['Host']}{JUMP_STATIONS[self.path]}")
            self.send_header("Content-Length", "0")
            self.end_headers()
        elif self.path in SERVICES:
            self.answer(200, "text/plain", b"ReportErr")
        else:
            self.answer(404, "text/plain", b"Not found")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path not in SERVICES:
            self.answer(404, "text/plain", b"Not found")
            return
        result = store_report(os.path.join(self.server.folder, SERVICES[self.path]), body)
        self.answer(200, "text/xml; charset=utf-8", (
            '<?xml version="1.0" encoding="utf-8"?>'
            f'<soap:Envelope xmlns:soap="{SOAP_NS}"><soap:Body>'
            f'<ReportErrorResponse xmlns="{SERVICE_NS}"><ReportErrorResult>{escape(result)}'
            '</ReportErrorResult></ReportErrorResponse></soap:Body></soap:Envelope>').encode("utf-8"))

    def answer(self, status, content_type, data):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    if len(sys.argv) != 3:
        sys.exit(__doc__)
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.folder = sys.argv[2]
    server.serve_forever()


if __name__ == "__main__":
    main()
