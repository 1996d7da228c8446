CREATE TABLE categoria_152 (id_categoria INTEGER PRIMARY KEY, titulo_cat TEXT);
CREATE TABLE producto_152 (id_producto INTEGER PRIMARY KEY, titulo TEXT, descripcion TEXT, precio TEXT, estado INTEGER, id_producto_categoria INTEGER REFERENCES categoria_152);
CREATE TABLE sub_producto_152 (id_sub_producto INTEGER PRIMARY KEY, titulo_sub TEXT, precio_sub TEXT, estado_sub INTEGER, id_sub_producto_producto INTEGER REFERENCES producto_152);
INSERT INTO categoria_152 (titulo_cat) VALUES ('Entradas'), ('Platos de fondo'), ('Postres'), ('Bebidas');
