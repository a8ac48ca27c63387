#!/usr/bin/env python3
"""Stand-in for the terminology server that WebserviceGfbio* and WebserviceGfbioTerminology call.

Answers from the terms in terminology.json beside it, on 127.0.0.1 port 8071 (TERMINOLOGY_PORT):
  /api/terminologies/search?format=xml&query=Q&terminologies=T&match_type=included|regex
      XML: one <results> (label, uri, description) per term of T whose label contains / matches Q
  /api/terminologies/T/term?format=xml&uri=U
      XML: the term's <results> with all its elements; an unknown uri gives an empty root
      element with an error_message attribute. U may also be the last part of the term's uri.
  /api/terminologies/search?query=Q (also au = author, fr / to = years, max)
      JSON: {"results": [...]} of the taxa whose label contains Q
  /obo/NAME (the taxa's own uris under http://purl.obolibrary.org/)
      JSON: {"results": [the taxon]}
"""
import json
import os
import re
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "terminology.json"), encoding="utf-8") as f:
    DATA = json.load(f)


def labels(term):
    """The labels of an XML term, without their language tags."""
    return [l.split("@")[0] for l in term["label"]]


def matches(text, label, match_type):
    if match_type == "regex":
        try:
            return re.search(text, label, re.IGNORECASE) is not None
        except re.error:
            return False
    return text.lower() in label.lower()


def results_element(parent, term, keys=None):
    results = ET.SubElement(parent, "results")
    for key, value in term.items():
        if keys is None or key in keys:
            for v in value if isinstance(value, list) else [value]:
                ET.SubElement(results, key).text = str(v)


def xml_search(q):
    root = ET.Element("response")
    match_type = q.get("match_type", "included")
    for term in DATA["xml"].get(q.get("terminologies", ""), []):
        if any(matches(q.get("query", ""), l, match_type) for l in labels(term)):
            results_element(root, term, ("label", "uri", "description"))
    return root


def xml_term(terminology, uri):
    root = ET.Element("response")
    for term in DATA["xml"].get(terminology, []):
        if uri in (term["uri"], term["uri"].rstrip("/").rsplit("/", 1)[-1]):
            results_element(root, term)
            return root
    root.set("error_message", "The term '%s' is not known in the terminology %s." % (uri, terminology))
    return root


def json_search(q):
    text = q.get("query", "").lower()
    author = q.get("au", "").lower()
    found = [t for t in DATA["json"] if text in t["label"].lower() and author in t["author"].lower()
             and (not q.get("fr", "").isdigit() or t["year"] >= int(q["fr"]))
             and (not q.get("to", "").isdigit() or t["year"] <= int(q["to"]))]
    if q.get("max", "").isdigit():
        found = found[:int(q["max"])]
    return {"results": found}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        parts = url.path.strip("/").split("/")
        body, status = None, 200
        if url.path == "/api/terminologies/search":
            body = xml_search(q) if q.get("format") == "xml" else json_search(q)
        elif len(parts) == 4 and parts[:2] == ["api", "terminologies"] and parts[3] == "term":
            body = xml_term(parts[2], q.get("uri", ""))
        elif parts[0] == "obo":
            found = [t for t in DATA["json"] if t["uri"].endswith(url.path)]
            body, status = {"results": found}, 200 if found else 404
        if body is None:
            self.send_error(404)
            return
        if isinstance(body, dict):
            data, kind = json.dumps(body).encode("utf-8"), "application/json"
        else:
            data, kind = ET.tostring(body, encoding="utf-8", xml_declaration=True), "text/xml"
        self.send_response(status)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(os.environ.get("TERMINOLOGY_PORT", "8071"))), Handler).serve_forever()
