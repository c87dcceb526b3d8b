INSERT INTO Moneda VALUES ('CRC', '₡'), ('USD', '$');
INSERT INTO TipoCambio VALUES ('2026-01-01', 500), (NOW() - INTERVAL 1 HOUR, 510.25);
INSERT INTO Cliente (Codigo, Nombre, Email, Telefono, LimiteCredito, Descuento, Comision, Agente, Plazo, NivelPrecio, Moneda, Activo, FechaModificacion) VALUES
    ('C001', 'Abastecedor Lopez', 'lopez@ejemplo.cr', '2222-1111', 1000000, 5, 2, 7, 30, '1', 'CRC', 1, NOW()),
    ('C002', 'Pulperia Mora', 'mora@ejemplo.cr', '2222-2222', 500000, 0, 2, 7, 15, '2', 'USD', 1, NOW() - INTERVAL 2 DAY),
    ('C003', 'Super Cerrado', NULL, NULL, 0, 0, 0, 7, 0, '1', 'CRC', 0, NOW()),
    ('C004', 'Bodega Otro Agente', NULL, NULL, 0, 0, 0, 8, 0, '1', 'CRC', 1, NOW());
INSERT INTO Factura (Codigo, Cliente, Fecha, Total, Saldo) VALUES
    ('F001', 'C001', NOW() - INTERVAL 40 DAY, 300000, 100000),
    ('F002', 'C001', NOW() - INTERVAL 5 DAY, 50000, 50000),
    ('F003', 'C001', NOW() - INTERVAL 90 DAY, 20000, 0);
INSERT INTO UnidadMedida VALUES (1, 'Unidad'), (2, 'Caja');
