#!/bin/bash
# Builds the program, starts it with start.sh on a copy of src/ with a fresh database, drives each
# job over HTTP as a browser does and reads the result back from the admin list or the database.
cd "$(dirname "$0")/.."
dotnet build src -v q -nologo || exit 1
tmp=$(mktemp -d)
cp -r src "$tmp"
rm -f "$tmp"/src/App_Data/*.db
export PORT=8090
url=http://127.0.0.1:$PORT
setsid ./start.sh "$tmp/src" > "$tmp/log" 2>&1 &
trap 'kill -- -$!; rm -rf "$tmp"' EXIT
for i in $(seq 120); do curl -sf $url/ > /dev/null && break; sleep 1; done
db() { sqlite3 "$tmp/src/App_Data/menudigital.db" "$1"; }
admin() { curl -s $url/; }
passed=0 failed=0
check() {
    if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}

# The admin list shows what the database holds: simple dishes, hidden ones, and each option of a
# dish with options, which is not listed among the simple dishes.
db "INSERT INTO producto_152 (titulo, descripcion, precio, estado, id_producto_categoria)
    VALUES ('Ceviche', 'De pescado', '25', 1, 1), ('Pizza', 'Familiar', NULL, 1, 2), ('Sopa', 'Criolla', '12', 0, 1);
    INSERT INTO sub_producto_152 (titulo_sub, precio_sub, estado_sub, id_sub_producto_producto)
    VALUES ('Grande', '40', 1, 2), ('Mediana', '30', 1, 2);"
page=$(admin)
check "admin list" 'grep -q "<td>Ceviche</td><td>De pescado</td><td>25</td><td>Entradas</td><td>Visible</td>" <<< "$page" &&
    grep -q "<td>Pizza</td><td>Grande</td><td>40</td><td>Platos de fondo</td>" <<< "$page" &&
    grep -q "<td>Pizza</td><td>Mediana</td><td>30</td><td>Platos de fondo</td>" <<< "$page" &&
    grep -q "<td>Sopa</td><td>Criolla</td><td>12</td><td>Entradas</td><td>Oculto</td>" <<< "$page" &&
    ! grep -q "<td>Pizza</td><td>Familiar</td>" <<< "$page"'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
