/*
 * Checks the invoice, history and order endpoints against the seeded rows through Servicio. All
 * tests share one database and one host, so the insert test's new order stays visible to tests
 * that run after it.
 */
using System.Collections.Generic;
using System.Linq;
using TelleTo.Domain;
using Xunit;

namespace TelleTo.Tests
{
    /// <summary>
    /// The invoice, history and order jobs over HTTP, on the rows of seed.sql.
    /// </summary>
    public class FacturasPedidosTests
    {
        [Fact]
        public void GetFacturasAbiertasConEstadoSegunPlazo()
        {
            // Each invoice is flattened to Id:estado:diasPago, so order, status and day count are
            // checked at once. An unknown client gives an empty list rather than an error.
            var facturas = Servicio.Leer<List<FacturasEstadoCuenta>>("getFacturas?clienteId=C001");
            Assert.Equal(new[] { "F001:Vencida:40", "F002:Vigente:5" }, facturas.Select(f => f.Id + ":" + f.estado + ":" + f.diasPago));
            Assert.Empty(Servicio.Leer<List<FacturasEstadoCuenta>>("getFacturas?clienteId=NOEXISTE"));
        }

        [Fact]
        public void GetFacturasActivasDeLosClientesDelAgente()
        {
            // This endpoint answers in the Wrapped body style, so envuelto strips the outer object
            // before the list is decoded.
            var facturas = Servicio.Leer<List<FacturasEstadoCuenta>>("getFacturasActivas?agente=7", envuelto: true);
            var dolares = facturas.Single(f => f.Id == "F004");
            // The "0" format rounds DocRate to a whole number before it is compared with 505.
            Assert.Equal(new[] { "USD", "$", "505" }, new[] { dolares.Currency, dolares.CurrencySymbol, dolares.DocRate.ToString("0") });
            // Agent 7's clients hold three active invoices in the seed.
            Assert.Equal(3, facturas.Count);
        }

        [Fact]
        public void GetFacturasEmployeeSoloEmpleados()
        {
            // Only F005 belongs to an employee client.
            Assert.Equal("F005", Assert.Single(Servicio.Leer<List<FacturasEstadoCuenta>>("getFacturasEmployee")).Id);
        }

        [Fact]
        public void GetLineasFacturaDaLasLineas()
        {
            Assert.Equal(new[] { "A001", "A002" }, Servicio.Leer<List<LineaFactura>>("getLineasFactura?codigoFac=F001").Select(l => l.Sku));
        }

        [Fact]
        public void CheckFacturasVencidasDaLaMasVieja()
        {
            // The reply names the oldest overdue invoice along with its days overdue.
            var vencidas = Servicio.Leer<FacturasVencidasCheckJSON>("checkFacturasVencidas?clienteId=C001");
            Assert.True(vencidas.facturasVencidas);
            Assert.Equal("F001", vencidas.documento);
            Assert.Equal(10, vencidas.diasVencida);
            Assert.False(Servicio.Leer<FacturasVencidasCheckJSON>("checkFacturasVencidas?clienteId=C002").facturasVencidas);
        }

        [Fact]
        public void GetProductHistoryMasRecientePrimero()
        {
            var historia = Servicio.Leer<List<ProductHistory>>("getProductHistory?clienteId=C001&artcode=A001");
            // The newest sale comes first, so F001 precedes F003.
            Assert.Equal(new[] { "F001", "F003" }, historia.Select(h => h.CodigoFact));
        }

        [Fact]
        public void GetBestSellersPorCantidadConPrecioDelCliente()
        {
            var productos = Servicio.Leer<List<Productos>>("getBestSellers?clienteId=C001");
            // Products are ranked by quantity sold, so A002 leads. The second entry, A001, carries
            // this client's 10 discount.
            Assert.Equal(new[] { "A002", "A001" }, productos.Select(p => p.Sku));
            Assert.Equal(10m, productos[1].Descuento);
        }

        [Fact]
        public void GetOrderItemsComparaPrecioVendidoYActual()
        {
            var item = Assert.Single(Servicio.Leer<List<OrderItemJSON>>("getOrderItems?codigoPedido=100"));
            // Diference is the current price minus the sold price: 1000 − 900 = 100.
            Assert.Equal(new[] { 900m, 1000m, 100m }, new[] { item.SoldPrice, item.CurrentPrice, item.Diference });
        }

        [Fact]
        public void InsertaPedidoPreciaLineasYGuardaTotales()
        {
            var pedido = new Pedido { cliCod = "C001", agente = 7, consecutivo = "APP-200", lineas = new List<LineaPedido> { new LineaPedido { numeroLinea = 1, artCod = "A001", cantidad = 2 }, new LineaPedido { numeroLinea = 2, artCod = "A002", cantidad = 1 } } };
            // Because a body is given, this is a POST. The reply is the new order's document
            // number as a JSON string.
            var documento = Servicio.Leer<string>("insertaPedido", pedido);
            var items = Servicio.Leer<List<OrderItemJSON>>("getOrderItems?codigoPedido=" + documento);
            Assert.Equal(new[] { 1800m, 2147m }, items.Select(i => i.Total));
            using (var db = new BaseDatos())
            {
                // The header is read straight from the database, bypassing HTTP. The figures fit
                // together: 2000 − 200 = 1800 for the first line, and 2000 − 100 + 247 = 2147 for
                // the second.
                var cabecera = db.Uno<CabeceraPedidoLorleno>("SELECT MontoExento, MontoGravado, DescuentoExento, DescuentoGravado, ImpVenta FROM Pedido WHERE Documento = @d", "@d", documento);
                Assert.Equal(new[] { 2000m, 2000m, 200m, 100m, 247m }, new[] { cabecera.MontoExento, cabecera.MontoGravado, cabecera.DescuentoExento, cabecera.DescuentoGravado, cabecera.ImpVenta });
            }
            // The same Pedido is reused. An unknown client comes back as message text rather than
            // an error status.
            pedido.cliCod = "NOEXISTE";
            Assert.Contains("no existe", Servicio.Leer<string>("insertaPedidoRenvedor", pedido));
            pedido.cliCod = "C002";
            // A valid client gets a document number different from the earlier order.
            Assert.NotEqual(documento, Servicio.Leer<string>("insertaPedidoRenvedor", pedido));
        }

        [Fact]
        public void UpdateOrderDateSoloSiExisteElConsecutivo()
        {
            // The result is text: "true" only when the consecutive number exists in the seed.
            Assert.Equal("true", Servicio.Pedir("updateOrderDate?consecutivo=APP-100"));
            Assert.Equal("false", Servicio.Pedir("updateOrderDate?consecutivo=NOEXISTE"));
        }
    }
}
