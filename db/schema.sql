-- The tables that the service reads and writes, for the MariaDB that stands in for the ERP's SQL Server.
DROP TABLE IF EXISTS ImagenArticulo, DescuentoEspecial, DescuentoClienteGrupoProd, DecretoDetalleProducto, DecretoExoneracionCabecera,
    Precio, Articulo, UnidadMedida, Factura, Cliente, TipoCambio, Moneda;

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

CREATE TABLE Articulo (
    Codigo VARCHAR(20) PRIMARY KEY,
    Nombre VARCHAR(100) NOT NULL,
    CodigoBarras VARCHAR(30),
    Cantidad INT NOT NULL DEFAULT 0,
    Inventario INT NOT NULL DEFAULT 0,
    PrecioCosto DECIMAL(18,2) NOT NULL DEFAULT 0,
    PrecioActual DECIMAL(18,2) NOT NULL DEFAULT 0,
    PrecioAnterior DECIMAL(18,2) NOT NULL DEFAULT 0,
    Exento BOOLEAN NOT NULL DEFAULT 0,
    Impuesto DECIMAL(5,2) NOT NULL DEFAULT 0,
    OrdenMinima INT NOT NULL DEFAULT 1,
    CantidadMinDesc INT NOT NULL DEFAULT 0,
    DescuentoCantidad DECIMAL(5,2) NOT NULL DEFAULT 0,
    idPresentacion INT REFERENCES UnidadMedida (idPresentacion),
    IdGrupo VARCHAR(10),
    Activo BOOLEAN NOT NULL DEFAULT 1,
    FechaModificacion DATETIME NOT NULL
);

CREATE TABLE Precio (
    Articulo VARCHAR(20) REFERENCES Articulo (Codigo),
    NivelPrecio VARCHAR(10),
    Precio DECIMAL(18,2) NOT NULL,
    PRIMARY KEY (Articulo, NivelPrecio)
);

CREATE TABLE DecretoExoneracionCabecera (
    IdExoneracion VARCHAR(30) PRIMARY KEY,
    IdCliente VARCHAR(20) NOT NULL REFERENCES Cliente (Codigo),
    PorcentageGeneralExo DECIMAL(5,2) NOT NULL,
    TodosArticulos BOOLEAN NOT NULL,
    TieneVigencia BOOLEAN NOT NULL,
    FechaEmisionExo DATETIME NOT NULL,
    FechaVence DATETIME NOT NULL
);

CREATE TABLE DecretoDetalleProducto (
    IdExoneracion VARCHAR(30) REFERENCES DecretoExoneracionCabecera (IdExoneracion),
    IdArticulo VARCHAR(20) REFERENCES Articulo (Codigo),
    PorcentageGeneralExo DECIMAL(5,2) NOT NULL,
    CreatedDate DATETIME,
    LastModifiedDate DATETIME,
    PRIMARY KEY (IdExoneracion, IdArticulo)
);

CREATE TABLE DescuentoClienteGrupoProd (
    IdCliente VARCHAR(20) REFERENCES Cliente (Codigo),
    IdGrupo VARCHAR(10),
    Descuento DECIMAL(5,2) NOT NULL,
    PRIMARY KEY (IdCliente, IdGrupo)
);

CREATE TABLE DescuentoEspecial (
    IdCliente VARCHAR(20) REFERENCES Cliente (Codigo),
    IdArticulo VARCHAR(20) REFERENCES Articulo (Codigo),
    Descuento DECIMAL(5,2) NOT NULL,
    PRIMARY KEY (IdCliente, IdArticulo)
);

CREATE TABLE ImagenArticulo (
    IdArticulo VARCHAR(20) REFERENCES Articulo (Codigo),
    Name VARCHAR(100),
    Title VARCHAR(100),
    Extension VARCHAR(10),
    PictureUrl VARCHAR(300),
    PRIMARY KEY (IdArticulo, Name)
);
