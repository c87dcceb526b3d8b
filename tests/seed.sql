INSERT INTO Moneda VALUES ('CRC', '₡'), ('USD', '$');
INSERT INTO TipoCambio VALUES ('2026-01-01', 500), (NOW() - INTERVAL 1 HOUR, 510.25);
INSERT INTO Cliente (Codigo, Nombre, LimiteCredito, Descuento, Comision, Agente, Plazo, NivelPrecio, Moneda, Activo, FechaModificacion) VALUES
    ('C001', 'Abastecedor Lopez', 1000000, 5, 2, 7, 30, '1', 'CRC', 1, NOW()),
    ('C002', 'Pulperia Mora', 500000, 0, 2, 7, 15, '2', 'USD', 1, NOW() - INTERVAL 2 DAY),
    ('C003', 'Super Cerrado', 0, 0, 0, 7, 0, '1', 'CRC', 0, NOW()),
    ('C004', 'Bodega Otro Agente', 0, 0, 0, 8, 0, '1', 'CRC', 1, NOW());
INSERT INTO Factura (Codigo, Cliente, Fecha, Total, Saldo) VALUES
    ('F001', 'C001', NOW() - INTERVAL 40 DAY, 300000, 100000),
    ('F002', 'C001', NOW() - INTERVAL 5 DAY, 50000, 50000),
    ('F003', 'C001', NOW() - INTERVAL 90 DAY, 20000, 0);
INSERT INTO UnidadMedida VALUES (1, 'Unidad'), (2, 'Caja');
INSERT INTO Articulo (Codigo, Nombre, CodigoBarras, Cantidad, PrecioCosto, PrecioActual, PrecioAnterior, Exento, Impuesto, idPresentacion, IdGrupo, Activo, FechaModificacion) VALUES
    ('A001', 'Arroz 1kg', '7501001', 100, 700, 1000, 950, 0, 13, 1, 'G1', 1, NOW()),
    ('A002', 'Frijol 1kg', '7501002', 50, 1500, 2000, 2000, 0, 13, 2, 'G2', 1, NOW() - INTERVAL 10 DAY),
    ('A003', 'Sal 500g', '7501003', 20, 200, 300, 300, 1, 0, 1, 'G1', 1, NOW() - INTERVAL 10 DAY),
    ('A004', 'Arroz descontinuado', '7501004', 0, 700, 900, 900, 0, 13, 1, 'G1', 0, NOW() - INTERVAL 10 DAY);
INSERT INTO Precio VALUES ('A001', '1', 1000), ('A001', '2', 1100), ('A002', '1', 2000), ('A002', '2', 2100), ('A003', '1', 300), ('A004', '1', 900);
INSERT INTO DescuentoClienteGrupoProd VALUES ('C001', 'G1', 10);
INSERT INTO DescuentoEspecial VALUES ('C001', 'A002', 7.5);
INSERT INTO DecretoExoneracionCabecera VALUES
    ('E001', 'C001', 13, 0, 1, NOW() - INTERVAL 1 MONTH, NOW() + INTERVAL 1 YEAR),
    ('E002', 'C002', 13, 1, 1, NOW() - INTERVAL 1 YEAR, NOW() - INTERVAL 1 DAY);
INSERT INTO DecretoDetalleProducto VALUES ('E001', 'A001', 13, NOW(), NULL);
INSERT INTO ImagenArticulo VALUES ('A001', 'a001-1.jpg', 'Frente', 'jpg', '/img/a001-1.jpg'), ('A001', 'a001-2.jpg', 'Reverso', 'jpg', '/img/a001-2.jpg');
UPDATE Cliente SET Empleado = 1 WHERE Codigo = 'C004';
INSERT INTO Factura (Codigo, Cliente, Fecha, Total, Saldo, Moneda, TipoCambio) VALUES
    ('F004', 'C002', NOW() - INTERVAL 3 DAY, 100, 100, 'USD', 505),
    ('F005', 'C004', NOW() - INTERVAL 1 DAY, 9000, 9000, 'CRC', 1);
INSERT INTO LineaFactura VALUES
    ('F001', 1, 'A001', 'Arroz 1kg', 10, 1000, 10000, 0),
    ('F001', 2, 'A002', 'Frijol 1kg', 30, 2000, 60000, 0),
    ('F003', 1, 'A001', 'Arroz 1kg', 5, 900, 4500, 0);
INSERT INTO Pedido VALUES (100, NOW() - INTERVAL 1 DAY, 510.25, 30, 0, 'C001', NULL, 7, NULL, NULL, 0, 0, 'APP-100', NULL, NULL, NULL, 0, 0, 0, 900, 117);
INSERT INTO PedidoLinea VALUES (100, 1, 'A001', 'Arroz 1kg', 1, 0, 0, 0, 900, 0, 900, 117, 1017, 510.25, 0);
INSERT INTO Compra VALUES ('P001', 'PR01', NOW() - INTERVAL 2 DAY, 15000), ('P002', 'PR02', NOW() - INTERVAL 30 DAY, 8000);
INSERT INTO DetalleCompra (Documento, NumeroLinea, Sku, CantidadPedida, CantidadRecibida, Moneda) VALUES
    ('P001', 1, 'A001', 10, 10, 'USD'), ('P001', 2, 'A002', 5, 5, 'USD'), ('P002', 1, 'A001', 10, 4, 'CRC');
