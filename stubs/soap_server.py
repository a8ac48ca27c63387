#!/usr/bin/env python3
"""Stand-in SOAP server for the IndExs and PESI name services.

Serves the operations the generated proxies IndExsService (document/literal) and
PESINameService (rpc/encoded) call, answering from stubs/soap_data.json:
  POST /IndExs/services/IndExsService  SearchExsiccataeTitles, SearchExsiccataeEditors,
                                       SearchByExsiccataID, intarray
  POST /portal/soap.php                getGUID, getPESIRecords, getPESINameByGUID, getPESIRecordByGUID
Anything else gets a SOAP fault. Listens on 127.0.0.1, port SOAP_STUB_PORT (default 8072).
"""
import json
import os
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'soap_data.json'), encoding='utf-8'))
INDEXS_NS = 'http://service.indexs.sample/xsd'
PESI_FIELDS = ['GUID', 'url', 'scientificname', 'authority', 'rank', 'status', 'valid_guid', 'valid_name',
               'valid_authority', 'kingdom', 'phylum', 'class', 'order', 'family', 'genus', 'citation']
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?>'
            '<SOAP-ENV:Envelope xmlns:SOAP-ENV="http://schemas.xmlsoap.org/soap/envelope/"'
            ' xmlns:SOAP-ENC="http://schemas.xmlsoap.org/soap/encoding/"'
            ' xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"'
            ' xmlns:tns="http://PESI/v0.1"><SOAP-ENV:Body>%s</SOAP-ENV:Body></SOAP-ENV:Envelope>')


def local(tag):
    return tag.rsplit('}', 1)[-1]


def contains(text, part):
    return part.lower() in (text or '').lower()


# IndExs: document/literal; the wrapper, <return> and its fields are all in INDEXS_NS.
def exsiccata(e):
    return '<x:return>%s</x:return>' % ''.join(
        '<x:%s>%s</x:%s>' % (k, escape(str(e[k])), k) for k in ('id', 'title', 'abbreviation', 'editors'))


def indexs(operation, args):
    exsiccatae = DATA['exsiccatae']
    if operation == 'SearchExsiccataeTitles':
        body = ''.join(exsiccata(e) for e in exsiccatae if contains(e['title'], args.get('title', '')))
    elif operation == 'SearchExsiccataeEditors':
        body = ''.join(exsiccata(e) for e in exsiccatae if contains(e['editors'], args.get('editors', '')))
    elif operation == 'SearchByExsiccataID':
        body = ''.join(exsiccata(e) for e in exsiccatae if str(e['id']) == args.get('id', '').strip())
    elif operation == 'intarray':
        body = ''.join('<x:return>%d</x:return>' % e['id'] for e in exsiccatae)
    else:
        return None
    return '<x:%sResponse xmlns:x="%s">%s</x:%sResponse>' % (operation, INDEXS_NS, body, operation)


# PESI: rpc/encoded; arrays as SOAP-ENC:Array of tns:PESIRecord items with unqualified fields.
def record_fields(r):
    return ''.join('<%s xsi:type="xsd:%s">%s</%s>' % (k, 'int' if k == 'valid_guid' else 'string', escape(str(r[k])), k)
                   for k in PESI_FIELDS)


def pesi(operation, args):
    records = DATA['pesi']
    name = args.get('scientificname', '')
    by_name = [r for r in records if r['scientificname'].lower() == name.lower()]
    by_guid = [r for r in records if r['GUID'] == args.get('GUID')]
    if operation == 'getGUID':
        value, space = '<return xsi:type="xsd:string">%s</return>' % escape(by_name[0]['GUID'] if by_name else ''), 'GUID'
    elif operation == 'getPESIRecords':
        found = [r for r in records if contains(r['scientificname'], name)] if args.get('like') == 'true' else by_name
        value = '<return xsi:type="SOAP-ENC:Array" SOAP-ENC:arrayType="tns:PESIRecord[%d]">%s</return>' % (
            len(found), ''.join('<item xsi:type="tns:PESIRecord">%s</item>' % record_fields(r) for r in found))
        space = 'PESIRecords'
    elif operation == 'getPESINameByGUID':
        value, space = '<return xsi:type="xsd:string">%s</return>' % escape(by_guid[0]['scientificname'] if by_guid else ''), 'PESIName'
    elif operation == 'getPESIRecordByGUID':
        value = ('<return xsi:type="tns:PESIRecord">%s</return>' % record_fields(by_guid[0]) if by_guid
                 else '<return xsi:nil="true"/>')
        space = 'PESIRecord'
    else:
        return None
    return '<ns1:%sResponse xmlns:ns1="http://PESI/v0.1/%s" SOAP-ENV:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/">%s</ns1:%sResponse>' % (
        operation, space, value, operation)


SERVICES = {'/IndExs/services/IndExsService': indexs, '/portal/soap.php': pesi}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        request = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        service = SERVICES.get(self.path.split('?')[0])
        answer, operation = None, '?'
        try:
            call = [e for e in ET.fromstring(request).iter() if local(e.tag) == 'Body'][0][0]
            operation = local(call.tag)
            if service:
                answer = service(operation, {local(c.tag): (c.text or '') for c in call})
        except (ET.ParseError, IndexError):
            pass
        if answer is None:
            self.reply(500, '<SOAP-ENV:Fault><faultcode>SOAP-ENV:Client</faultcode><faultstring>%s</faultstring><detail/></SOAP-ENV:Fault>'
                       % escape('No operation %s at %s' % (operation, self.path)))
        else:
            self.reply(200, answer)

    def reply(self, status, body):
        data = (ENVELOPE % body).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(os.environ.get('SOAP_STUB_PORT', '8072'))), Handler).serve_forever()
