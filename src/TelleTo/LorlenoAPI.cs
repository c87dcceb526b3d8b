using System;
using System.Collections.Generic;
using TelleTo.Domain;

namespace TelleTo
{
    /// <summary>
    /// The service behind ILorlenoAPI, reading and writing the ERP database.
    /// </summary>
    public class LorlenoAPI : ILorlenoAPI
    {
        private const string SelectClientSync = "SELECT c.Codigo AS ExternalId, c.Nombre AS Username, c.Email, c.Direccion, c.LimiteCredito, c.Descuento, c.Transporte, c.Comision, c.Agente, c.NombreFantasia, c.Telefono, c.Plazo, c.NivelPrecio, c.Agentes, c.Activo FROM Cliente c ";

        public List<SearchClient> customSearchClients(string searchP, int agente)
        {
            return Consultar(db => db.Lista<SearchClient>("SELECT c.Codigo AS Id, c.Nombre AS Username, c.Email, c.NivelPrecio, c.LimiteCredito, c.Descuento, c.Telefono, c.Plazo, c.Agente, m.Codigo AS Currency, m.Simbolo AS CurrencySymbol FROM Cliente c JOIN Moneda m ON m.Codigo = c.Moneda WHERE c.Agente = @agente AND c.Activo = 1 AND (c.Codigo LIKE @patron OR c.Nombre LIKE @patron) ORDER BY c.Nombre",
                "@agente", agente, "@patron", "%" + searchP + "%"));
        }

        public ClientSync getClientbyId(string clienteId)
        {
            return Consultar(db => db.Uno<ClientSync>(SelectClientSync + "WHERE c.Codigo = @cliente", "@cliente", clienteId));
        }

        public List<ClientSync> getActiveClients(string code)
        {
            return Consultar(db => db.Lista<ClientSync>(SelectClientSync + "WHERE c.Agente = @agente AND c.Activo = 1 ORDER BY c.Codigo", "@agente", code));
        }

        public List<ClientSync> syncClients(string code, int seconds)
        {
            return Consultar(db => db.Lista<ClientSync>(SelectClientSync + "WHERE c.Agente = @agente AND c.FechaModificacion >= @desde ORDER BY c.Codigo",
                "@agente", code, "@desde", DateTime.Now.AddSeconds(-seconds)));
        }

        public List<PerfilCreditoJson> getPerfilCredito(string agente)
        {
            return Consultar(db => db.Lista<PerfilCreditoJson>("SELECT c.Codigo AS CustomerId, c.LimiteCredito, c.LimiteCredito - COALESCE((SELECT SUM(f.Saldo) FROM Factura f WHERE f.Cliente = c.Codigo AND f.Saldo > 0), 0) AS Disponible, c.Plazo, c.Descuento, c.Comision, c.Agente FROM Cliente c WHERE c.Agente = @agente ORDER BY c.Codigo",
                "@agente", agente));
        }

        public LimiteCreditoJSON getLimiteCredito(string clienteId)
        {
            return Consultar(db => db.Uno<LimiteCreditoJSON>("SELECT c.Codigo AS Cliente, COALESCE(SUM(f.Total), 0) AS Total, COALESCE(SUM(f.Total - f.Saldo), 0) AS Abonado, COALESCE(SUM(f.Saldo), 0) AS TotalPendiente, c.LimiteCredito AS Limite, c.LimiteCredito - COALESCE(SUM(f.Saldo), 0) AS Disponible FROM Cliente c LEFT JOIN Factura f ON f.Cliente = c.Codigo AND f.Saldo > 0 WHERE c.Codigo = @cliente GROUP BY c.Codigo, c.LimiteCredito",
                "@cliente", clienteId));
        }

        public decimal ObtenerTipoDeCambio()
        {
            return Convert.ToDecimal(Consultar(db => db.Escalar("SELECT Valor FROM TipoCambio WHERE Fecha = (SELECT MAX(Fecha) FROM TipoCambio)")));
        }

        public List<UnidadMedida> getUnidadesMedida()
        {
            return Consultar(db => db.Lista<UnidadMedida>("SELECT idPresentacion, Descripcion FROM UnidadMedida ORDER BY idPresentacion"));
        }

        public List<Productos> customSearch(string searchP, string nivelPrecio)
        {
            throw new NotImplementedException();
        }

        public List<ProductosSync> getProductChanges(DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public ProductosSync getProduct(string artcode)
        {
            throw new NotImplementedException();
        }

        public int? disponible(string artcode)
        {
            throw new NotImplementedException();
        }

        public string actualizaCantAct(int cantidad, string tipo, string artcod)
        {
            throw new NotImplementedException();
        }

        public string inventario(int cantidad, string tipo, string artcod)
        {
            throw new NotImplementedException();
        }

        public string insertaPedido(string json)
        {
            throw new NotImplementedException();
        }

        public List<FacturasEstadoCuenta> getFacturas(string clienteId)
        {
            throw new NotImplementedException();
        }

        public List<FacturasEstadoCuenta> getFacturasActivas(string agente)
        {
            throw new NotImplementedException();
        }

        public List<LineaFactura> getLineasFactura(string codigoFac)
        {
            throw new NotImplementedException();
        }

        public List<ProductosSync> getActiveCatalog(string code)
        {
            throw new NotImplementedException();
        }

        public List<ProductHistory> getProductHistory(string clienteId, string artcode)
        {
            throw new NotImplementedException();
        }

        public List<Productos> getBestSellers(string clienteId)
        {
            throw new NotImplementedException();
        }

        public List<FacturasEstadoCuenta> getFacturasEmployee()
        {
            throw new NotImplementedException();
        }

        public ImagesResponse getProductImages(string sku, string imagesOnDevice)
        {
            throw new NotImplementedException();
        }

        public List<Productos> getOfflineCatalog(string code)
        {
            throw new NotImplementedException();
        }

        public List<Productos> getFullCatalogPricesByCustomer(string customerExternalId)
        {
            throw new NotImplementedException();
        }

        public Productos getPrecioArticulo(string sku, string externalId)
        {
            throw new NotImplementedException();
        }

        public FacturasVencidasCheckJSON checkFacturasVencidas(string clienteId)
        {
            throw new NotImplementedException();
        }

        public List<OrderItemJSON> getOrderItems(string codigoPedido)
        {
            throw new NotImplementedException();
        }

        public string insertaPedidoRenvedor(string json)
        {
            throw new NotImplementedException();
        }

        public bool updateOrderDate(string consecutivo)
        {
            throw new NotImplementedException();
        }

        public DescuentosPorProducto getDescuentoEspecial(string clienteId, string sku)
        {
            throw new NotImplementedException();
        }

        public ComprasDTO getCompras(DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public ExoneracionesDTO getExoneraciones(string lastId)
        {
            throw new NotImplementedException();
        }

        public bool checkCompraInternacionalStatus(string factura)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs trabajo on a connection of its own, closed when it ends.
        /// </summary>
        private static T Consultar<T>(Func<BaseDatos, T> trabajo)
        {
            using (var db = new BaseDatos())
            {
                return trabajo(db);
            }
        }
    }
}
