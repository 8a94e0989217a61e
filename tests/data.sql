INSERT INTO Sucursales VALUES (146, 7);
INSERT INTO Personal VALUES (10, 'Ana Gestora', 146), (11, 'Luis Gestor', 146);
INSERT INTO Usuarios_Equipos VALUES (10, 1), (11, 2);
INSERT INTO Clientes VALUES (5021, 'Cliente Uno'), (5022, 'Cliente Dos');
INSERT INTO Impresion_Expedientes VALUES (1, 5021, 10, 'Pendiente', '2026-01-01'), (2, 5022, 10, 'Pendiente', '2026-01-02'),
  (3, 5022, 11, 'Pendiente', '2026-01-01'), (4, 5022, 10, 'Impreso', '2026-01-01');
