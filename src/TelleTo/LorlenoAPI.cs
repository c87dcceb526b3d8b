/*
 * Answers the service's customer, catalog, invoice, order, purchase and exemption requests from
 * the ERP database. Nearly every public method hands one lambda to Consultar, which opens a
 * BaseDatos for that call alone and disposes it when the lambda returns, so calls share no
 * connection or state. BaseDatos fills DTOs by matching column names to property names, which is
 * why the SELECT lists alias columns to those names. Customer pricing runs through PrecioCliente,
 * which Preciar uses for product lists, insertaPedido for order lines and getOrderItems for
 * current prices. insertaPedido is the only method that starts a transaction: it begins after the
 * customer check and is confirmed after the header insert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using TelleTo.Domain;

namespace TelleTo
{
    /// <summary>
    /// The service behind ILorlenoAPI, reading and writing the ERP database.
    /// </summary>
    public class LorlenoAPI : ILorlenoAPI
    {
        /// <summary>
        /// Ends in a space so callers can append a WHERE clause directly. The aliases ExternalId
        /// and Username are the names BaseDatos matches to properties; a column with no matching
        /// property is skipped.
        /// </summary>
        private const string SelectClientSync = "SELECT c.Codigo AS ExternalId, c.Nombre AS Username, c.Email, c.Direccion, c.LimiteCredito, c.Descuento, c.Transporte, c.Comision, c.Agente, c.NombreFantasia, c.Telefono, c.Plazo, c.NivelPrecio, c.Agentes, c.Activo FROM Cliente c ";

        /// <summary>
        /// Has no price column. Preciar fills Price, Descuento, Impuesto and idGrupo afterwards,
        /// per customer.
        /// </summary>
        private const string SelectProductos = "SELECT a.Codigo AS Sku, a.Cantidad AS Qty, a.Nombre AS Name, a.Exento, a.idPresentacion FROM Articulo a ";

        private const string SelectProductosNivel = "SELECT a.Codigo AS Sku, a.Cantidad AS Qty, a.Nombre AS Name, p.Precio AS Price, a.Exento, a.idPresentacion, a.IdGrupo AS idGrupo, a.Impuesto FROM Articulo a JOIN Precio p ON p.Articulo = a.Codigo AND p.NivelPrecio = @nivel WHERE a.Activo = 1 ";

        /// <summary>
        /// {0} is the expression for PrecioActual.
        /// </summary>
        private const string SelectProductosSync = "SELECT a.Codigo, a.Cantidad, a.Nombre, a.PrecioCosto, {0} AS PrecioActual, a.PrecioAnterior, a.Exento, a.OrdenMinima, a.CodigoBarras, a.CantidadMinDesc, a.DescuentoCantidad, a.idPresentacion FROM Articulo a ";

        /// <summary>
        /// The search text is wrapped in % on both sides, so an empty searchP matches every active
        /// customer of the agent. The inner join with Moneda drops customers whose currency row is
        /// missing.
        /// </summary>
        public List<SearchClient> customSearchClients(string searchP, int agente)
        {
            return Consultar(db => db.Lista<SearchClient>("SELECT c.Codigo AS Id, c.Nombre AS Username, c.Email, c.NivelPrecio, c.LimiteCredito, c.Descuento, c.Telefono, c.Plazo, c.Agente, m.Codigo AS Currency, m.Simbolo AS CurrencySymbol FROM Cliente c JOIN Moneda m ON m.Codigo = c.Moneda WHERE c.Agente = @agente AND c.Activo = 1 AND (c.Codigo LIKE @patron OR c.Nombre LIKE @patron) ORDER BY c.Nombre",
                "@agente", agente, "@patron", "%" + searchP + "%"));
        }

        /// <summary>
        /// Uno returns null when no row matches, and that null is what the caller receives.
        /// </summary>
        public ClientSync getClientbyId(string clienteId)
        {
            return Consultar(db => db.Uno<ClientSync>(SelectClientSync + "WHERE c.Codigo = @cliente", "@cliente", clienteId));
        }

        public List<ClientSync> getActiveClients(string code)
        {
            return Consultar(db => db.Lista<ClientSync>(SelectClientSync + "WHERE c.Agente = @agente AND c.Activo = 1 ORDER BY c.Codigo", "@agente", code));
        }

        /// <summary>
        /// The window ends at the server's local time now. For example, seconds = 3600 returns the
        /// agent's customers modified in the last hour. Unlike getActiveClients there is no Activo
        /// filter, so inactive customers are synced too.
        /// </summary>
        public List<ClientSync> syncClients(string code, int seconds)
        {
            return Consultar(db => db.Lista<ClientSync>(SelectClientSync + "WHERE c.Agente = @agente AND c.FechaModificacion >= @desde ORDER BY c.Codigo",
                "@agente", code, "@desde", DateTime.Now.AddSeconds(-seconds)));
        }

        public List<PerfilCreditoJson> getPerfilCredito(string agente)
        {
            // Disponible is the credit limit minus the open balances, each converted by its
            // invoice's TipoCambio. COALESCE gives a customer with no open invoices its full
            // limit.
            return Consultar(db => db.Lista<PerfilCreditoJson>("SELECT c.Codigo AS CustomerId, c.LimiteCredito, c.LimiteCredito - COALESCE((SELECT SUM(f.Saldo * f.TipoCambio) FROM Factura f WHERE f.Cliente = c.Codigo AND f.Saldo > 0), 0) AS Disponible, c.Plazo, c.Descuento, c.Comision, c.Agente FROM Cliente c WHERE c.Agente = @agente ORDER BY c.Codigo",
                "@agente", agente));
        }

        public LimiteCreditoJSON getLimiteCredito(string clienteId)
        {
            // The LEFT JOIN keeps a customer with no open invoices, and its sums become 0. Only
            // invoices with Saldo > 0 join, so Total and Abonado cover open invoices only, and
            // Abonado is Total minus Saldo. Example: open invoices totalling 350000, with 150000
            // still owed, give Abonado 200000; a limit of 1000000 then leaves Disponible 850000.
            // An unknown code yields no group row, so the result is null.
            return Consultar(db => db.Uno<LimiteCreditoJSON>("SELECT c.Codigo AS Cliente, COALESCE(SUM(f.Total * f.TipoCambio), 0) AS Total, COALESCE(SUM((f.Total - f.Saldo) * f.TipoCambio), 0) AS Abonado, COALESCE(SUM(f.Saldo * f.TipoCambio), 0) AS TotalPendiente, c.LimiteCredito AS Limite, c.LimiteCredito - COALESCE(SUM(f.Saldo * f.TipoCambio), 0) AS Disponible FROM Cliente c LEFT JOIN Factura f ON f.Cliente = c.Codigo AND f.Saldo > 0 WHERE c.Codigo = @cliente GROUP BY c.Codigo, c.LimiteCredito",
                "@cliente", clienteId));
        }

        public decimal ObtenerTipoDeCambio()
        {
            // Takes the rate of the latest Fecha. When the table is empty Escalar returns null,
            // and Convert.ToDecimal turns null into 0.
            return Convert.ToDecimal(Consultar(db => db.Escalar("SELECT Valor FROM TipoCambio WHERE Fecha = (SELECT MAX(Fecha) FROM TipoCambio)")));
        }

        public List<UnidadMedida> getUnidadesMedida()
        {
            return Consultar(db => db.Lista<UnidadMedida>("SELECT idPresentacion, Descripcion FROM UnidadMedida ORDER BY idPresentacion"));
        }

        /// <summary>
        /// Matches code, name or barcode. Only active products with a price at nivelPrecio can
        /// match, because the text comes from SelectProductosNivel.
        /// </summary>
        public List<Productos> customSearch(string searchP, string nivelPrecio)
        {
            return Consultar(db => db.Lista<Productos>(SelectProductosNivel + "AND (a.Codigo LIKE @patron OR a.Nombre LIKE @patron OR a.CodigoBarras LIKE @patron) ORDER BY a.Nombre",
                "@nivel", nivelPrecio, "@patron", "%" + searchP + "%"));
        }

        public List<ProductosSync> getProductChanges(DateTime fecha)
        {
            // PrecioActual here is the article's own column, not a level price. Products changed
            // on or after fecha are returned whether active or not.
            return Consultar(db => db.Lista<ProductosSync>(string.Format(SelectProductosSync, "a.PrecioActual") + "WHERE a.FechaModificacion >= @fecha ORDER BY a.Codigo", "@fecha", fecha));
        }

        public ProductosSync getProduct(string artcode)
        {
            return Consultar(db => db.Uno<ProductosSync>(string.Format(SelectProductosSync, "a.PrecioActual") + "WHERE a.Codigo = @sku", "@sku", artcode));
        }

        public int? disponible(string artcode)
        {
            // The lambda returns the raw scalar so that an unknown code, or a NULL Cantidad,
            // reaches the caller as null rather than 0. This keeps a missing article apart from
            // one with zero stock.
            var cantidad = Consultar(db => db.Escalar("SELECT Cantidad FROM Articulo WHERE Codigo = @sku", "@sku", artcode));
            return cantidad == null ? (int?)null : Convert.ToInt32(cantidad);
        }

        public string actualizaCantAct(int cantidad, string tipo, string artcod)
        {
            // actualizaCantAct and inventario share CambiarExistencia and differ only in the
            // column they change: Cantidad here, Inventario in inventario.
            return CambiarExistencia("Cantidad", cantidad, tipo, artcod);
        }

        public string inventario(int cantidad, string tipo, string artcod)
        {
            return CambiarExistencia("Inventario", cantidad, tipo, artcod);
        }

        public string insertaPedido(string json)
        {
            Pedido pedido;
            using (var flujo = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                // The request body is JSON, read into Pedido with DataContractJsonSerializer; the
                // member names must match Pedido's data contract.
                pedido = (Pedido)new DataContractJsonSerializer(typeof(Pedido)).ReadObject(flujo);
            }
            // ObtenerTipoDeCambio opens its own connection through Consultar, so the rate is read
            // before the order's connection opens and outside its transaction. The same rate goes
            // on every line and on the header.
            var tipoCambio = ObtenerTipoDeCambio();
            using (var db = new BaseDatos())
            {
                // The customer is read before Iniciar, so an unknown customer returns a message
                // without starting a transaction. Plazo and IdZona are later copied into the
                // header row.
                var cliente = db.Uno<ClienteCompletoDTO>("SELECT Plazo, IdZona FROM Cliente WHERE Codigo = @cliente", "@cliente", pedido.cliCod);
                if (cliente == null)
                {
                    return "Cliente no existe: " + pedido.cliCod;
                }
                db.Iniciar();
                // The next document number is the highest Documento plus 1, or 1 on an empty
                // table. It is read inside the transaction and kept as a string.
                var cabecera = new CabeceraPedidoLorleno { Documento = Convert.ToString(db.Escalar("SELECT COALESCE(MAX(Documento), 0) + 1 FROM Pedido")) };
                foreach (var linea in pedido.lineas)
                {
                    // Returns null when the customer has no price for the article. The method then
                    // returns early, and the using block disposes the transaction without
                    // Confirmar, so the lines inserted so far are not committed.
                    var iva = PrecioCliente(db, pedido.cliCod, linea.artCod);
                    if (iva == null)
                    {
                        return "Articulo sin precio para el cliente: " + linea.artCod;
                    }
                    // Worked line: price 1000, quantity 3, discount 10, tax 13 give bruto 3000,
                    // Descuento 300, Subtotal 2700, ImpVenta 351 and Total 3051.
                    var bruto = iva.Precio * linea.cantidad;
                    // Descuento is a percentage of the gross amount. EXENTO is set when the tax
                    // left after exemptions is 0, so a fully exonerated line counts as exempt.
                    var detalle = new LineaPedidoDTO { Documento = cabecera.Documento, IdItem = linea.numeroLinea, IdArticulo = linea.artCod, NombreArticulo = linea.nombre, CantPedida = linea.cantidad, PrecioLista = iva.Precio, Descuento = bruto * iva.Descuento / 100, TipoCambio = tipoCambio, EXENTO = iva.Impuesto == 0 };
                    detalle.Subtotal = bruto - detalle.Descuento;
                    detalle.ImpVenta = detalle.Subtotal * iva.Impuesto / 100;
                    detalle.Total = detalle.Subtotal + detalle.ImpVenta;
                    // The header splits gross amounts and discounts between exempt and taxed
                    // lines. Gross is added before the discount, and the discount is tracked on
                    // its own.
                    if (detalle.EXENTO)
                    {
                        cabecera.MontoExento += bruto;
                        cabecera.DescuentoExento += detalle.Descuento;
                    }
                    else
                    {
                        cabecera.MontoGravado += bruto;
                        cabecera.DescuentoGravado += detalle.Descuento;
                    }
                    cabecera.ImpVenta += detalle.ImpVenta;
                    // Each line is inserted as soon as it is built, with detalle's string and
                    // value-type properties as its columns.
                    db.Insertar("PedidoLinea", detalle);
                }
                // The header row merges the string and value-type properties of pedido, cabecera
                // and the anonymous object into one INSERT. The lineas collection is neither, so
                // it is left out. No property name may appear in two of these objects, or the
                // column would be listed twice.
                db.Insertar("Pedido", pedido, cabecera, new { Fecha = DateTime.Now, TipoCambio = tipoCambio, cliente.Plazo, cliente.IdZona });
                // The commit comes only after all lines and the header are in, and the new
                // document number is returned to the caller.
                db.Confirmar();
                return cabecera.Documento;
            }
        }

        public List<FacturasEstadoCuenta> getFacturas(string clienteId)
        {
            return Facturas("AND c.Codigo = @filtro", clienteId);
        }

        public List<FacturasEstadoCuenta> getFacturasActivas(string agente)
        {
            // All three invoice lists share Facturas and differ only in the filter.
            // getFacturasEmployee passes true to select customers flagged as employees.
            return Facturas("AND c.Agente = @filtro", agente);
        }

        public List<LineaFactura> getLineasFactura(string codigoFac)
        {
            return Consultar(db => db.Lista<LineaFactura>("SELECT Id, Cantidad, Descripcion, PrecioUnit, TotalLinea, Exento, Sku FROM LineaFactura WHERE Factura = @factura ORDER BY Id", "@factura", codigoFac));
        }

        public List<ProductosSync> getActiveCatalog(string code)
        {
            // PrecioActual is filled with the price at level code instead of the article's column.
            // The inner join drops products that have no price at that level.
            return Consultar(db => db.Lista<ProductosSync>(string.Format(SelectProductosSync, "p.Precio") + "JOIN Precio p ON p.Articulo = a.Codigo AND p.NivelPrecio = @nivel WHERE a.Activo = 1 ORDER BY a.Codigo", "@nivel", code));
        }

        public List<ProductHistory> getProductHistory(string clienteId, string artcode)
        {
            return Consultar(db => db.Lista<ProductHistory>("SELECT f.Fecha AS FechaFact, f.Codigo AS CodigoFact, l.Sku, l.Descripcion, l.Cantidad, l.PrecioUnit FROM LineaFactura l JOIN Factura f ON f.Codigo = l.Factura WHERE f.Cliente = @cliente AND l.Sku = @sku ORDER BY f.Fecha DESC",
                "@cliente", clienteId, "@sku", artcode));
        }

        public List<Productos> getBestSellers(string clienteId)
        {
            // Only products the customer has bought appear, most-sold quantity first. Preciar then
            // drops any that now lack a price for the customer and runs one PrecioCliente query
            // per product on this same connection.
            return Consultar(db => Preciar(db, clienteId, db.Lista<Productos>(SelectProductos + "JOIN (SELECT l.Sku, SUM(l.Cantidad) AS Vendido FROM LineaFactura l JOIN Factura f ON f.Codigo = l.Factura WHERE f.Cliente = @cliente GROUP BY l.Sku) v ON v.Sku = a.Codigo WHERE a.Activo = 1 ORDER BY v.Vendido DESC",
                "@cliente", clienteId)));
        }

        public List<FacturasEstadoCuenta> getFacturasEmployee()
        {
            return Facturas("AND c.Empleado = @filtro", true);
        }

        public ImagesResponse getProductImages(string sku, string imagesOnDevice)
        {
            try
            {
                var imagenes = Consultar(db => db.Lista<ImageJSON>("SELECT PictureUrl, Name, Title, Extension FROM ImagenArticulo WHERE IdArticulo = @sku ORDER BY Name", "@sku", sku));
                // The device list is comma separated; entries are trimmed and empty ones dropped,
                // and null counts as empty. data holds the stored images the device lacks, and
                // extraImagesOnDevice lists device names with no stored image. Example: stored
                // a001-1.jpg and a001-2.jpg against device "a001-1.jpg,vieja.jpg" give data
                // [a001-2.jpg] and extra "vieja.jpg".
                var enDispositivo = (imagesOnDevice ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToList();
                return new ImagesResponse
                {
                    success = true,
                    data = imagenes.Where(i => !enDispositivo.Contains(i.Name)).ToList(),
                    extraImagesOnDevice = string.Join(",", enDispositivo.Where(n => !imagenes.Any(i => i.Name == n)))
                };
            }
            catch (Exception e)
            {
                // Unlike the other methods, a failure is reported in the response body with
                // success false, not raised.
                return new ImagesResponse { success = false, errorMessage = e.Message };
            }
        }

        public List<Productos> getOfflineCatalog(string code)
        {
            // This is the level catalog of customSearch without the text filter.
            return Consultar(db => db.Lista<Productos>(SelectProductosNivel + "ORDER BY a.Codigo", "@nivel", code));
        }

        public List<Productos> getFullCatalogPricesByCustomer(string customerExternalId)
        {
            return Consultar(db => Preciar(db, customerExternalId, db.Lista<Productos>(SelectProductos + "WHERE a.Activo = 1 ORDER BY a.Codigo")));
        }

        public Productos getPrecioArticulo(string sku, string externalId)
        {
            // Null when the product is inactive or missing, or when the customer is unknown or has
            // no price for it, since Preciar then returns an empty list.
            return Consultar(db => Preciar(db, externalId, db.Lista<Productos>(SelectProductos + "WHERE a.Activo = 1 AND a.Codigo = @sku", "@sku", sku))).FirstOrDefault();
        }

        public FacturasVencidasCheckJSON checkFacturasVencidas(string clienteId)
        {
            // Null is returned when the customer is unknown or its Plazo is NULL.
            var plazo = Consultar(db => db.Escalar("SELECT Plazo FROM Cliente WHERE Codigo = @cliente", "@cliente", clienteId));
            if (plazo == null)
            {
                return null;
            }
            // getFacturas lists invoices oldest first, so this takes the oldest overdue one.
            // getFacturas opens a second connection of its own.
            var vencida = getFacturas(clienteId).FirstOrDefault(f => f.estado == "Vencida");
            // While Facturas runs, diasPago is replaced by the days since issue. Example: an
            // invoice 45 days old with plazo 30 gives diasVencida 15.
            return new FacturasVencidasCheckJSON { facturasVencidas = vencida != null, plazo = Convert.ToInt32(plazo), diasVencida = vencida == null ? 0 : (int)vencida.diasPago - Convert.ToInt32(plazo), documento = vencida?.Id };
        }

        public List<OrderItemJSON> getOrderItems(string codigoPedido)
        {
            return Consultar(db =>
            {
                // The order's customer prices every line below. An unknown order gives null here
                // and an empty item list.
                var cliente = (string)db.Escalar("SELECT cliCod FROM Pedido WHERE Documento = @documento", "@documento", codigoPedido);
                var items = db.Lista<OrderItemJSON>("SELECT IdItem AS Id, CantPedida AS Quantity, NombreArticulo AS Name, Total, PrecioLista AS SoldPrice, IdArticulo AS Sku FROM PedidoLinea WHERE Documento = @documento ORDER BY IdItem", "@documento", codigoPedido);
                foreach (var item in items)
                {
                    // When the customer no longer has a price for the article, CurrentPrice
                    // becomes 0, so Diference is the negative of the sold price.
                    item.CurrentPrice = PrecioCliente(db, cliente, item.Sku)?.Precio ?? 0;
                    item.Diference = item.CurrentPrice - item.SoldPrice;
                }
                return items;
            });
        }

        public string insertaPedidoRenvedor(string json)
        {
            return insertaPedido(json);
        }

        public bool updateOrderDate(string consecutivo)
        {
            // True when at least one row changed. The match is on consecutivo, not on Documento.
            return Consultar(db => db.Ejecutar("UPDATE Pedido SET Fecha = @ahora WHERE consecutivo = @consecutivo", "@ahora", DateTime.Now, "@consecutivo", consecutivo)) > 0;
        }

        public DescuentosPorProducto getDescuentoEspecial(string clienteId, string sku)
        {
            // Pairs the customer's special discount for the article with the customer's general
            // discount. Null when no special discount row exists.
            return Consultar(db => db.Uno<DescuentosPorProducto>("SELECT s.IdArticulo AS id, s.Descuento AS descuento, c.Descuento AS descuentoMaestroAsignado FROM Cliente c JOIN DescuentoEspecial s ON s.IdCliente = c.Codigo AND s.IdArticulo = @sku WHERE c.Codigo = @cliente",
                "@cliente", clienteId, "@sku", sku));
        }

        public ComprasDTO getCompras(DateTime fecha)
        {
            // Both lists are read on the same connection with the same date bound, so lines are
            // returned only for the headers listed. SELECT * columns that match no property are
            // skipped.
            return Consultar(db => new ComprasDTO
            {
                Compras = db.Lista<CompraDTO>("SELECT * FROM Compra WHERE Fecha >= @fecha ORDER BY Fecha", "@fecha", fecha),
                LineasCompra = db.Lista<DetalleCompraDTO>("SELECT d.*, c.Proveedor FROM DetalleCompra d JOIN Compra c ON c.Documento = d.Documento WHERE c.Fecha >= @fecha ORDER BY d.Documento, d.NumeroLinea", "@fecha", fecha)
            });
        }

        public ExoneracionesDTO getExoneraciones(string lastId)
        {
            // Headers and detail rows are both filtered on IdExoneracion greater than lastId, so
            // each call returns only the decrees after the caller's last one.
            return Consultar(db => new ExoneracionesDTO
            {
                Exoneraciones = db.Lista<DecretoExoneracionCabecera>("SELECT * FROM DecretoExoneracionCabecera WHERE IdExoneracion > @ultimo ORDER BY IdExoneracion", "@ultimo", lastId ?? ""),
                LineasExoneracion = db.Lista<ExoneracionDetalle>("SELECT IdExoneracion AS CodigoExoneracion, IdArticulo AS Sku, CreatedDate, LastModifiedDate FROM DecretoDetalleProducto WHERE IdExoneracion > @ultimo ORDER BY IdExoneracion, IdArticulo", "@ultimo", lastId ?? "")
            });
        }

        public bool checkCompraInternacionalStatus(string factura)
        {
            // The MIN of received minus ordered is 0 or more only when every line was fully
            // received. Example: lines at +2 and -1 give -1, which is false. A document with no
            // lines gives NULL, which Escalar returns as null, which is false.
            var faltante = Consultar(db => db.Escalar("SELECT MIN(CantidadRecibida - CantidadPedida) FROM DetalleCompra WHERE Documento = @documento", "@documento", factura));
            return faltante != null && Convert.ToDecimal(faltante) >= 0;
        }

        /// <summary>
        /// The open invoices that filtro selects, oldest first, with the days since each was
        /// issued and its state: "Vencida" past the customer's plazo, else "Vigente". diasPago
        /// holds the plazo, read with the invoice, until the days replace it.
        /// </summary>
        private static List<FacturasEstadoCuenta> Facturas(string filtro, object valor)
        {
            // filtro is appended after WHERE f.Saldo > 0, so it must start with AND and use
            // @filtro. c.Plazo is read into diasPago as a holding place.
            var facturas = Consultar(db => db.Lista<FacturasEstadoCuenta>("SELECT f.Codigo AS Id, f.Saldo, f.Total, f.Fecha AS CreatedDate, f.Pedido AS orderId, f.CodigoImpreso AS codigoImpreso, f.Subtotal, f.DescuentoPorc, f.ImpVentas, f.Descuento, c.Codigo AS ExternalId, c.Nombre AS Name, m.Codigo AS Currency, f.TipoCambio AS DocRate, m.Simbolo AS CurrencySymbol, c.Plazo AS diasPago "
                + "FROM Factura f JOIN Cliente c ON c.Codigo = f.Cliente JOIN Moneda m ON m.Codigo = f.Moneda WHERE f.Saldo > 0 " + filtro + " ORDER BY f.Fecha", "@filtro", valor));
            foreach (var factura in facturas)
            {
                var plazo = factura.diasPago;
                // The day count floors the elapsed time. A due date is passed only when days
                // exceed plazo, so with plazo 30 an invoice 30.6 days old is still Vigente, and at
                // 31 days it is Vencida.
                factura.diasPago = Math.Floor((DateTime.Now - factura.CreatedDate.Value).TotalDays);
                factura.estado = factura.diasPago > plazo ? "Vencida" : "Vigente";
            }
            return facturas;
        }

        /// <summary>
        /// The price of a product at the customer's price level, the discount of its group for
        /// the customer or else the customer's own, and its tax less the exemption in force for
        /// the customer on it; null when the customer, the product or its price is missing.
        /// </summary>
        private static ProductIVA PrecioCliente(BaseDatos db, string cliente, string sku)
        {
            // The inner joins make the result null when the customer, the article or its price at
            // the customer's level is missing. The exemption subtracted is the largest among the
            // customer's decrees in force, meaning those with no validity or with today inside
            // their dates. A decree covering all articles uses its header percentage; otherwise
            // the article's detail row is used, and a decree without that row adds nothing.
            // Example: tax 13 with an exemption of 13 leaves 0.
            return db.Uno<ProductIVA>("SELECT p.Precio, COALESCE(g.Descuento, c.Descuento) AS Descuento, a.Impuesto - COALESCE((SELECT MAX(CASE WHEN e.TodosArticulos = 1 THEN e.PorcentageGeneralExo ELSE d.PorcentageGeneralExo END) FROM DecretoExoneracionCabecera e LEFT JOIN DecretoDetalleProducto d ON d.IdExoneracion = e.IdExoneracion AND d.IdArticulo = a.Codigo WHERE e.IdCliente = c.Codigo AND (e.TieneVigencia = 0 OR @hoy BETWEEN e.FechaEmisionExo AND e.FechaVence)), 0) AS Impuesto, a.IdGrupo "
                + "FROM Articulo a JOIN Cliente c ON c.Codigo = @cliente JOIN Precio p ON p.Articulo = a.Codigo AND p.NivelPrecio = c.NivelPrecio LEFT JOIN DescuentoClienteGrupoProd g ON g.IdCliente = c.Codigo AND g.IdGrupo = a.IdGrupo WHERE a.Codigo = @sku",
                "@cliente", cliente, "@sku", sku, "@hoy", DateTime.Now);
        }

        /// <summary>
        /// The products that have a price for the customer, each priced through PrecioCliente.
        /// </summary>
        private static List<Productos> Preciar(BaseDatos db, string cliente, List<Productos> productos)
        {
            // Mutates the products passed in and returns only those that got a price, in their
            // original order.
            var precios = new List<Productos>();
            foreach (var producto in productos)
            {
                var iva = PrecioCliente(db, cliente, producto.Sku);
                if (iva != null)
                {
                    producto.Price = iva.Precio;
                    producto.Descuento = iva.Descuento;
                    producto.Impuesto = iva.Impuesto;
                    producto.idGrupo = iva.IdGrupo;
                    precios.Add(producto);
                }
            }
            return precios;
        }

        /// <summary>
        /// Adds cantidad to a stock column of the product when tipo is "suma", takes it away when
        /// it is "resta", and says what was done.
        /// </summary>
        private static string CambiarExistencia(string columna, int cantidad, string tipo, string artcod)
        {
            // tipo is compared case-sensitively. Any value other than "suma" or "resta" is
            // rejected before the database is touched.
            var signo = tipo == "suma" ? 1 : tipo == "resta" ? -1 : 0;
            if (signo == 0)
            {
                return "Tipo desconocido: " + tipo;
            }
            // columna becomes part of the SQL text. Its only callers pass the literal names
            // Cantidad and Inventario.
            var filas = Consultar(db => db.Ejecutar("UPDATE Articulo SET " + columna + " = " + columna + " + @cambio WHERE Codigo = @sku", "@cambio", signo * cantidad, "@sku", artcod));
            // Zero changed rows means no article has that code. The message shows the signed
            // change, so "resta" with 5 reports -5.
            return filas == 0 ? "Articulo no existe: " + artcod : columna + " de " + artcod + " cambiada en " + signo * cantidad;
        }

        /// <summary>
        /// Runs trabajo on a connection of its own, closed when it ends.
        /// </summary>
        private static T Consultar<T>(Func<BaseDatos, T> trabajo)
        {
            // Every call opens a fresh connection, so nested calls such as getFacturas inside
            // checkFacturasVencidas each use their own.
            using (var db = new BaseDatos())
            {
                return trabajo(db);
            }
        }
    }
}
