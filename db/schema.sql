-- The tables that the service reads and writes, for the MariaDB that stands in for the ERP's SQL Server.
DROP TABLE IF EXISTS UnidadMedida, Factura, Cliente, TipoCambio, Moneda;

CREATE TABLE Moneda (
    Codigo VARCHAR(3) PRIMARY KEY,
    Simbolo VARCHAR(5) NOT NULL
);

CREATE TABLE TipoCambio (
    Fecha DATETIME PRIMARY KEY,
    Valor DECIMAL(18,4) NOT NULL
);

CREATE TABLE Cliente (
    Codigo VARCHAR(20) PRIMARY KEY,
    Nombre VARCHAR(100) NOT NULL,
    NombreFantasia VARCHAR(100),
    Email VARCHAR(100),
    Direccion VARCHAR(200),
    Telefono VARCHAR(30),
    LimiteCredito DECIMAL(18,2) NOT NULL DEFAULT 0,
    Descuento DECIMAL(5,2) NOT NULL DEFAULT 0,
    Transporte INT NOT NULL DEFAULT 0,
    Comision DECIMAL(5,2) NOT NULL DEFAULT 0,
    Agente INT NOT NULL,
    Agentes VARCHAR(50),
    Plazo INT NOT NULL DEFAULT 0,
    NivelPrecio VARCHAR(10) NOT NULL,
    Moneda VARCHAR(3) NOT NULL REFERENCES Moneda (Codigo),
    Activo BOOLEAN NOT NULL DEFAULT 1,
    FechaModificacion DATETIME NOT NULL
);

CREATE TABLE Factura (
    Codigo VARCHAR(20) PRIMARY KEY,
    Cliente VARCHAR(20) NOT NULL REFERENCES Cliente (Codigo),
    Fecha DATETIME NOT NULL,
    Total DECIMAL(18,2) NOT NULL,
    Saldo DECIMAL(18,2) NOT NULL
);

CREATE TABLE UnidadMedida (
    idPresentacion INT PRIMARY KEY,
    Descripcion VARCHAR(50) NOT NULL
);
