# Stand-in for SQL Server, not the real server: a small TDS 7.4 listener that runs every
# statement on an in-memory SQLite database built from a SQL script.
# Usage: python3 stubs/sqlserver/tds.py SCRIPT [PORT]
import re, socket, sqlite3, struct, sys, threading

COLLATION = b'\x09\x04\xd0\x00\x34'
db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
lock = threading.Lock()


def lookup(table, column):
    def nombre(value):
        row = db.execute('SELECT nombre FROM %s WHERE %s = ?' % (table, column), (value,)).fetchone()
        return row and row[0]
    return nombre


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def done(status, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


def read_message(sock):
    kind, body = None, b''
    while True:
        header = sock.recv(8, socket.MSG_WAITALL)
        if len(header) < 8:
            return None, None
        kind, status, length = struct.unpack('>BBH', header[:4])
        body += sock.recv(length - 8, socket.MSG_WAITALL) if length > 8 else b''
        if status & 1:
            return kind, body


def send_message(sock, data):
    size = 4096 - 8
    chunks = [data[i:i + size] for i in range(0, len(data), size)] or [b'']
    for n, chunk in enumerate(chunks):
        last = 1 if n == len(chunks) - 1 else 0
        sock.sendall(struct.pack('>BBHHBB', 4, last, len(chunk) + 8, 0, n + 1, 0) + chunk)


def read_value(body, pos):
    kind = body[pos]
    if kind == 0xE7:  # NVARCHAR: max length, collation, 2-byte length
        pos += 8
        size, = struct.unpack_from('<H', body, pos)
        if size == 0xFFFF:
            return None, pos + 2
        return body[pos + 2:pos + 2 + size].decode('utf-16-le'), pos + 2 + size
    if kind == 0x26:  # INTN: max length, length byte, little-endian integer
        size = body[pos + 2]
        return (int.from_bytes(body[pos + 3:pos + 3 + size], 'little', signed=True) if size else None), pos + 3 + size
    raise ValueError('parameter type 0x%02X not supported' % kind)


def parse_rpc(body):
    pos = struct.unpack_from('<I', body)[0] + 6  # ALL_HEADERS, then 0xFFFF, proc id, options
    values = []
    while pos < len(body):
        chars = body[pos]
        name = body[pos + 1:pos + 1 + 2 * chars].decode('utf-16-le')
        value, pos = read_value(body, pos + 2 + 2 * chars)
        values.append((name.lstrip('@'), value))
    return values[0][1], dict(values[2:])  # the statement, its declarations, then the values


def column_type(values):
    if any(not isinstance(v, int) for v in values if v is not None):
        return b'\xe7' + struct.pack('<H', 8000) + COLLATION, False
    return b'\x26\x08', True


def run(statement, params):
    statement = re.sub(r'\b\w+\.dbo\.', '', statement)
    try:
        with lock:
            cursor = db.execute(statement, params)
            rows = cursor.fetchall()
    except sqlite3.Error as error:
        text = str(error)
        info = struct.pack('<IBB', 50000, 1, 16) + struct.pack('<H', len(text)) + text.encode('utf-16-le')
        info += b_varchar('tds') + b_varchar('') + struct.pack('<I', 1)
        return struct.pack('<BH', 0xAA, len(info)) + info + done(0x02)
    if cursor.description is None:
        return done(0x10, cursor.rowcount)
    columns = [column_type([row[i] for row in rows]) for i in range(len(cursor.description))]
    out = struct.pack('<BH', 0x81, len(columns))
    for (type_info, _), description in zip(columns, cursor.description):
        out += struct.pack('<IH', 0, 0x01) + type_info + b_varchar(description[0])
    for row in rows:
        out += b'\xd1'
        for (_, integer), value in zip(columns, row):
            if integer:
                out += b'\x00' if value is None else b'\x08' + struct.pack('<q', value)
            elif value is None:
                out += b'\xff\xff'
            else:
                text = str(value).encode('utf-16-le')
                out += struct.pack('<H', len(text)) + text
    return out + done(0x10, len(rows))


def serve(sock):
    with sock:
        while True:
            kind, body = read_message(sock)
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: version, no encryption
                send_message(sock, b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff' + bytes(6) + b'\x02')
            elif kind == 0x10:  # LOGIN7
                env = b'\x07\x05' + COLLATION + b'\x00'
                ack = b'\x01\x74\x00\x00\x04' + b_varchar('tds') + bytes(4)
                send_message(sock, struct.pack('<BH', 0xE3, len(env)) + env +
                             struct.pack('<BH', 0xAD, len(ack)) + ack + done(0))
            elif kind == 0x01:  # SQL batch: ALL_HEADERS, then the text
                send_message(sock, run(body[struct.unpack_from('<I', body)[0]:].decode('utf-16-le'), {}))
            elif kind == 0x03:  # RPC: sp_executesql
                send_message(sock, run(*parse_rpc(body)))


def main():
    db.executescript(open(sys.argv[1]).read())
    db.create_function('nombre_Persona', 1, lookup('Personal', 'persona'))
    db.create_function('nombre_Cliente', 1, lookup('Clientes', 'cliente'))
    server = socket.socket()
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 1433))
    server.listen()
    while True:
        threading.Thread(target=serve, args=(server.accept()[0],), daemon=True).start()


if __name__ == '__main__':
    main()
