#!/bin/bash
# Builds, runs start.sh on a copy of src/ with a fresh database and drives each job over HTTP.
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
# Opens a page as a browser does, keeping cookies and following redirects; prints it, then its address.
visit() { curl -sL -b "$tmp/cookies" -c "$tmp/cookies" -w '%{url_effective}' ${2:+-d "$2"} "$url/Home/$1"; }
# Sends the first form on page $1 with its anti-forgery token and the fields $2, each of which must be on it.
submit() {
    local form=$(visit "$1") f
    for f in $(sed 's/=[^&]*//g; s/&/ /g' <<< "$2"); do grep -q "name=\"$f\"" <<< "$form" || return 1; done
    visit "$(grep -om1 'action="/Home/[^"]*' <<< "$form" | cut -d/ -f3-)" \
        "$2&__RequestVerificationToken=$(grep -om1 'Token" type="hidden" value="[^"]*' <<< "$form" | cut -d'"' -f5)"
}
listed() { grep -q "$1" <<< "$page"; }
passed=0 failed=0
result() {
    if [ $? = 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}

# The admin list: simple dishes, hidden ones, and each option of a dish with options, not listed as simple.
db "INSERT INTO producto_152 (titulo, descripcion, precio, estado, id_producto_categoria)
    VALUES ('Ceviche', 'De pescado', '25', 1, 1), ('Pizza', 'Familiar', NULL, 1, 2), ('Sopa', 'Criolla', '12', 0, 1);
    INSERT INTO sub_producto_152 (titulo_sub, precio_sub, estado_sub, id_sub_producto_producto)
    VALUES ('Grande', '40', 1, 2), ('Mediana', '30', 1, 2);"
page=$(visit Admin)
listed "<td>Ceviche</td><td>De pescado</td><td>25</td><td>Entradas</td><td>Visible</td>" &&
    listed "<td>Pizza</td><td>Grande</td><td>40</td><td>Platos de fondo</td>" &&
    listed "<td>Pizza</td><td>Mediana</td><td>30</td><td>Platos de fondo</td>" &&
    listed "<td>Sopa</td><td>Criolla</td><td>12</td><td>Entradas</td><td>Oculto</td>" &&
    ! listed "<td>Pizza</td><td>Familiar</td>" && listed 'href="/Home/Editar_simple/1"' &&
    listed 'href="/Home/EditarMultiple/1"' && listed 'action="/Home/Eliminar_simple/1?estado=0"' &&
    listed 'action="/Home/Eliminar_simple/3?estado=1"'
result "admin list"

# A dish with an empty field is not saved and the answer goes back to the form.
submit Agregar "titulo=Lomo&descripcion=Saltado&precio=30&id_categoria=2" | grep -q "Plato guardado" &&
    submit Agregar "titulo=Flan&descripcion=Casero&precio=8&id_categoria=3" > /dev/null &&
    page=$(visit Admin) && listed "<td>Lomo</td><td>Saltado</td><td>30</td><td>Platos de fondo</td>" &&
    listed "<td>Flan</td><td>Casero</td><td>8</td><td>Postres</td>" &&
    submit Agregar "titulo=Tarta&descripcion=&precio=9&id_categoria=3" | grep -qx "$url/Home/Agregar" &&
    [ "$(db "SELECT count(*) FROM producto_152 WHERE titulo = 'Tarta'")" = 0 ]
result "add a simple dish"

page=$(submit AgregarMultiple "titulo=Pasta&descripcion=Italiana&id_categoria=2") &&
    id=$(db "SELECT id_producto FROM producto_152 WHERE titulo = 'Pasta'") &&
    listed "name=\"id_sub_producto_producto\" value=\"$id\"" &&
    submit Agregaritem/$id "id_sub_producto_producto=$id&titulo_sub=Chica&precio_sub=20" > /dev/null &&
    submit Agregaritem/$id "id_sub_producto_producto=$id&titulo_sub=Doble&precio_sub=35" > /dev/null &&
    page=$(visit Admin) && listed "<td>Pasta</td><td>Chica</td><td>20</td><td>Platos de fondo</td>" &&
    listed "<td>Pasta</td><td>Doble</td><td>35</td>" &&
    submit AgregarMultiple "titulo=&descripcion=Sin&id_categoria=2" | grep -qx "$url/Home/AgregarMultiple" &&
    [ "$(db "SELECT count(*) FROM producto_152 WHERE descripcion = 'Sin'")" = 0 ]
result "add a dish with options"

# Editar gets the dish from Editar_simple; opened alone it goes back to the admin list.
visit Editar_simple/1 | grep -q 'value="Ceviche"' &&
    submit Editar_simple/1 "id_producto=1&titulo=Tiradito&descripcion=Picante&precio=28" > /dev/null &&
    page=$(visit Admin) && listed "<td>Tiradito</td><td>Picante</td><td>28</td><td>Entradas</td>" &&
    visit Editar | grep -qx "$url/" && visit ActualizarProducto "id_producto=1&titulo=Otro" > /dev/null &&
    [ "$(db "SELECT titulo FROM producto_152 WHERE id_producto = 1")" = Tiradito ]
result "edit a simple dish"

visit EditarMultiple/1 | grep -q 'value="Grande"' &&
    submit EditarMultiple/1 "id_sub_producto=1&id_producto=2&titulo=Napolitana&descripcion=Familiar&titulo_sub=Gigante&precio_sub=45" > /dev/null &&
    page=$(visit Admin) && listed "<td>Napolitana</td><td>Gigante</td><td>45</td>" &&
    listed "<td>Napolitana</td><td>Mediana</td><td>30</td>"
result "edit an option and its dish"

# The first form on the admin list hides or shows the first dish; a plain link changes nothing.
submit Admin > /dev/null && [ "$(db "SELECT estado FROM producto_152 WHERE id_producto = 1")" = 0 ] &&
    submit Admin > /dev/null && [ "$(db "SELECT estado FROM producto_152 WHERE id_producto = 1")" = 1 ] &&
    visit "Eliminar_simple/1?estado=0" > /dev/null && [ "$(db "SELECT estado FROM producto_152 WHERE id_producto = 1")" = 1 ]
result "hide and show a dish"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
