-- The tables that the service reads and writes, for the MariaDB that stands in for the ERP's SQL Server.
DROP TABLE IF EXISTS DetalleCompra, Compra, PedidoLinea, Pedido, LineaFactura, ImagenArticulo, DescuentoEspecial, DescuentoClienteGrupoProd, DecretoDetalleProducto, DecretoExoneracionCabecera,
    Precio, Articulo, UnidadMedida, Factura, Cliente, TipoCambio, Moneda;

CREATE TABLE Moneda (
    Codigo VARCHAR(3) PRIMARY KEY,
    Simbolo VARCHAR(5)
);

CREATE TABLE TipoCambio (
    Fecha DATETIME PRIMARY KEY,
    Valor DECIMAL(18,4)
);

CREATE TABLE Cliente (
    Codigo VARCHAR(20) PRIMARY KEY,
    Nombre VARCHAR(100),
    NombreFantasia VARCHAR(100),
    Email VARCHAR(100),
    Direccion VARCHAR(200),
    Telefono VARCHAR(30),
    LimiteCredito DECIMAL(18,2) DEFAULT 0,
    Descuento DECIMAL(5,2) DEFAULT 0,
    Transporte INT DEFAULT 0,
    Comision DECIMAL(5,2) DEFAULT 0,
    Agente INT,
    Agentes VARCHAR(50),
    Plazo INT DEFAULT 0,
    NivelPrecio VARCHAR(10),
    Moneda VARCHAR(3),
    IdZona INT DEFAULT 0,
    Empleado BOOLEAN DEFAULT 0,
    Activo BOOLEAN DEFAULT 1,
    FechaModificacion DATETIME
);

CREATE TABLE Factura (
    Codigo VARCHAR(20) PRIMARY KEY,
    Cliente VARCHAR(20),
    Fecha DATETIME,
    Total DECIMAL(18,2),
    Saldo DECIMAL(18,2),
    Subtotal DECIMAL(18,2) DEFAULT 0,
    DescuentoPorc DECIMAL(5,2) DEFAULT 0,
    Descuento DECIMAL(18,2) DEFAULT 0,
    ImpVentas DECIMAL(18,2) DEFAULT 0,
    Pedido VARCHAR(20),
    CodigoImpreso VARCHAR(50),
    Moneda VARCHAR(3) DEFAULT 'CRC',
    TipoCambio DECIMAL(18,4) DEFAULT 1
);

CREATE TABLE LineaFactura (
    Factura VARCHAR(20),
    Id INT,
    Sku VARCHAR(20),
    Descripcion VARCHAR(100),
    Cantidad INT,
    PrecioUnit DECIMAL(18,2),
    TotalLinea DECIMAL(18,2),
    Exento BOOLEAN,
    PRIMARY KEY (Factura, Id)
);

-- Columns named as Pedido, CabeceraPedidoLorleno and LineaPedidoDTO, which insertaPedido stores.
CREATE TABLE Pedido (
    Documento INT PRIMARY KEY,
    Fecha DATETIME,
    TipoCambio DECIMAL(18,4),
    Plazo INT,
    IdZona INT,
    cliCod VARCHAR(20),
    transporte VARCHAR(50),
    agente INT,
    observaciones VARCHAR(500),
    observacionesCxC VARCHAR(500),
    descuento DECIMAL(5,2),
    comision DECIMAL(5,2),
    consecutivo VARCHAR(50),
    centroCosto VARCHAR(50),
    param1 VARCHAR(50),
    reglaDistribucion VARCHAR(50),
    DescuentoExento DECIMAL(18,2),
    DescuentoGravado DECIMAL(18,2),
    MontoExento DECIMAL(18,2),
    MontoGravado DECIMAL(18,2),
    ImpVenta DECIMAL(18,2)
);

CREATE TABLE PedidoLinea (
    Documento INT,
    IdItem INT,
    IdArticulo VARCHAR(20),
    NombreArticulo VARCHAR(100),
    CantPedida DECIMAL(18,2),
    CantEntregada DECIMAL(18,2),
    CantEntrAnt DECIMAL(18,2),
    CantEntrTotal DECIMAL(18,2),
    PrecioLista DECIMAL(18,2),
    Descuento DECIMAL(18,2),
    Subtotal DECIMAL(18,2),
    ImpVenta DECIMAL(18,2),
    Total DECIMAL(18,2),
    TipoCambio DECIMAL(18,4),
    EXENTO BOOLEAN,
    PRIMARY KEY (Documento, IdItem)
);

CREATE TABLE UnidadMedida (
    idPresentacion INT PRIMARY KEY,
    Descripcion VARCHAR(50)
);

CREATE TABLE Articulo (
    Codigo VARCHAR(20) PRIMARY KEY,
    Nombre VARCHAR(100),
    CodigoBarras VARCHAR(30),
    Cantidad INT DEFAULT 0,
    Inventario INT DEFAULT 0,
    PrecioCosto DECIMAL(18,2) DEFAULT 0,
    PrecioActual DECIMAL(18,2) DEFAULT 0,
    PrecioAnterior DECIMAL(18,2) DEFAULT 0,
    Exento BOOLEAN DEFAULT 0,
    Impuesto DECIMAL(5,2) DEFAULT 0,
    OrdenMinima INT DEFAULT 1,
    CantidadMinDesc INT DEFAULT 0,
    DescuentoCantidad DECIMAL(5,2) DEFAULT 0,
    idPresentacion INT,
    IdGrupo VARCHAR(10),
    Activo BOOLEAN DEFAULT 1,
    FechaModificacion DATETIME
);

CREATE TABLE Precio (
    Articulo VARCHAR(20),
    NivelPrecio VARCHAR(10),
    Precio DECIMAL(18,2),
    PRIMARY KEY (Articulo, NivelPrecio)
);

CREATE TABLE DecretoExoneracionCabecera (
    IdExoneracion VARCHAR(30) PRIMARY KEY,
    IdCliente VARCHAR(20),
    PorcentageGeneralExo DECIMAL(5,2),
    TodosArticulos BOOLEAN,
    TieneVigencia BOOLEAN,
    FechaEmisionExo DATETIME,
    FechaVence DATETIME
);

CREATE TABLE DecretoDetalleProducto (
    IdExoneracion VARCHAR(30),
    IdArticulo VARCHAR(20),
    PorcentageGeneralExo DECIMAL(5,2),
    CreatedDate DATETIME,
    LastModifiedDate DATETIME,
    PRIMARY KEY (IdExoneracion, IdArticulo)
);

CREATE TABLE DescuentoClienteGrupoProd (
    IdCliente VARCHAR(20),
    IdGrupo VARCHAR(10),
    Descuento DECIMAL(5,2),
    PRIMARY KEY (IdCliente, IdGrupo)
);

CREATE TABLE DescuentoEspecial (
    IdCliente VARCHAR(20),
    IdArticulo VARCHAR(20),
    Descuento DECIMAL(5,2),
    PRIMARY KEY (IdCliente, IdArticulo)
);

CREATE TABLE ImagenArticulo (
    IdArticulo VARCHAR(20),
    Name VARCHAR(100),
    Title VARCHAR(100),
    Extension VARCHAR(10),
    PictureUrl VARCHAR(300),
    PRIMARY KEY (IdArticulo, Name)
);

CREATE TABLE Compra (
    Documento VARCHAR(20) PRIMARY KEY,
    Proveedor VARCHAR(20),
    Fecha DATETIME,
    Total DECIMAL(18,2)
);

CREATE TABLE DetalleCompra (
    Documento VARCHAR(20),
    NumeroLinea INT,
    Sku VARCHAR(20),
    CantidadPedida DECIMAL(18,2),
    CantidadRecibida DECIMAL(18,2),
    Costo DECIMAL(18,2),
    Precio DECIMAL(18,2),
    Impuesto DECIMAL(18,2),
    Descuento DECIMAL(18,2),
    Subtotal DECIMAL(18,2),
    Moneda VARCHAR(3),
    PRIMARY KEY (Documento, NumeroLinea)
);
