-- Tables of the SQL Server stand-in: the columns that ExpePrint's SQL names.
CREATE TABLE Impresion_Expedientes (id_Impresion INTEGER PRIMARY KEY, cliente INTEGER, gestor INTEGER, estado TEXT, fecha_solicitud TEXT);
CREATE TABLE Personal (persona INTEGER PRIMARY KEY, nombre TEXT, sucursal INTEGER);
CREATE TABLE Usuarios_Equipos (usuario INTEGER, Id_Sub_Centro_Cobranza INTEGER);
CREATE TABLE Sucursales (sucursal INTEGER PRIMARY KEY, centro_Distribucion INTEGER);
CREATE TABLE Clientes (cliente INTEGER PRIMARY KEY, nombre TEXT);
