/*
 * Declares the HTTP JSON operations of a WCF service built on the TelleTo.Domain types, covering
 * clients, products and catalogs, stock, orders, invoices, credit, images, purchases and
 * exonerations. Each UriTemplate binds named query-string values to the parameters of the same
 * name, and WCF converts them to int or DateTime before the implementing class runs. Most calls
 * are GET and return their DTO as bare JSON. Those marked Wrapped return an object with one member
 * named after the method plus Result, and the two order inserts are POSTs that take the request
 * body.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Web;
using TelleTo.Domain;

namespace TelleTo
{
    /// <summary>
    /// ServiceContract marks the interface as a service, and each method needs OperationContract to
    /// be exposed as an endpoint.
    /// </summary>
    [ServiceContract]
    public interface ILorlenoAPI
    {
        /// <summary>
        /// Searches clients by text for one agent. agente must parse as an int, or WCF rejects the
        /// request before the method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "customSearchClients?searchP={searchP}&agente={agente}")]
        List<SearchClient> customSearchClients(string searchP, int agente);

        /// <summary>
        /// Searches products, with the price level passed through as a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "customSearch?searchP={searchP}&nivelPrecio={nivelPrecio}")]
        List<Productos> customSearch(string searchP, string nivelPrecio);

        /// <summary>
        /// Fetches one client as a ClientSync by its id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getClientbyId?clienteId={clienteId}")]
        ClientSync getClientbyId(string clienteId);

        /// <summary>
        /// fecha arrives as text in the query string and WCF converts it to DateTime, so the caller
        /// must send a format that parses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getProductChanges?fecha={fecha}")]
        List<ProductosSync> getProductChanges(DateTime fecha);

        /// <summary>
        /// Looks up a single product by article code and returns ProductosSync rather than
        /// Productos.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getProduct?artcode={artcode}")]
        ProductosSync getProduct(string artcode);

        /// <summary>
        /// Wrapped, so the JSON is an object with a disponibleResult member. The int? return lets
        /// that member be null.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "disponible?artcode={artcode}")]
        int? disponible(string artcode);

        /// <summary>
        /// Takes an int cantidad, a tipo string and an article code, and returns a wrapped string
        /// under actualizaCantActResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "actualizaCantAct?cantidad={cantidad}&tipo={tipo}&artcod={artcod}")]
        String actualizaCantAct(int cantidad, String tipo, String artcod);

        /// <summary>
        /// Same parameter shape as actualizaCantAct, with the string returned under
        /// inventarioResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "inventario?cantidad={cantidad}&tipo={tipo}&artcod={artcod}")]
        String inventario(int cantidad, String tipo, String artcod);

        /// <summary>
        /// A POST with a JSON request and the default Bare body style, so the whole body is
        /// deserialized into the json string. The caller must send a quoted JSON string, not a bare
        /// object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/insertaPedido", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        String insertaPedido(String json);

        /// <summary>
        /// Takes no parameters and returns a bare decimal.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ObtenerTipoDeCambio", ResponseFormat = WebMessageFormat.Json, Method = "GET")]
        decimal ObtenerTipoDeCambio();

        /// <summary>
        /// Returns the credit summary for one client id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getLimiteCredito?clienteId={clienteId}")]
        LimiteCreditoJSON getLimiteCredito(string clienteId);

        /// <summary>
        /// Returns the invoice list for one client id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getFacturas?clienteId={clienteId}")]
        List<FacturasEstadoCuenta> getFacturas(string clienteId);

        /// <summary>
        /// Wrapped, so the list arrives under getPerfilCreditoResult. agente is a string here,
        /// though customSearchClients takes it as an int.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getPerfilCredito?agente={agente}")]
        List<PerfilCreditoJson> getPerfilCredito(string agente);

        /// <summary>
        /// Wrapped like getPerfilCredito, with the invoices returned under
        /// getFacturasActivasResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getFacturasActivas?agente={agente}")]
        List<FacturasEstadoCuenta> getFacturasActivas(string agente);

        /// <summary>
        /// Returns the lines of one invoice, selected by its code.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getLineasFactura?codigoFac={codigoFac}")]
        List<LineaFactura> getLineasFactura(string codigoFac);

        /// <summary>
        /// Returns ClientSync records selected by a code string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getActiveClients?code={code}")]
        List<ClientSync> getActiveClients(string code);

        /// <summary>
        /// Returns ProductosSync catalog records selected by a code string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getActiveCatalog?code={code}")]
        List<ProductosSync> getActiveCatalog(string code);

        /// <summary>
        /// Takes both a client id and an article code, and returns ProductHistory rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getProductHistory?clienteId={clienteId}&artcode={artcode}")]
        List<ProductHistory> getProductHistory(string clienteId, string artcode);

        /// <summary>
        /// Returns a list of Productos for one client id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getBestSellers?clienteId={clienteId}")]
        List<Productos> getBestSellers(string clienteId);

        /// <summary>
        /// seconds must parse as an int. Together with code, it selects the ClientSync records
        /// returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "syncClients?code={code}&seconds={seconds}")]
        List<ClientSync> syncClients(string code, int seconds);

        /// <summary>
        /// The UriTemplate has no query string, so this call takes no parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getFacturasEmployee")]
        List<FacturasEstadoCuenta> getFacturasEmployee();

        /// <summary>
        /// imagesOnDevice is passed as a raw string, and the response has a matching string field,
        /// extraImagesOnDevice.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "getProductImages?sku={sku}&imagesOnDevice={imagesOnDevice}")]
        ImagesResponse getProductImages(string sku, string imagesOnDevice);

        /// <summary>
        /// Returns Productos rather than ProductosSync, selected by a code string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getOfflineCatalog?code={code}")]
        List<Productos> getOfflineCatalog(string code);

        /// <summary>
        /// Takes the customer's external id, not its internal id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getFullCatalogPricesByCustomer?customerExternalId={customerExternalId}")]
        List<Productos> getFullCatalogPricesByCustomer(string customerExternalId);

        /// <summary>
        /// Returns a single Productos for one SKU and one customer external id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getPrecioArticulo?sku={sku}&externalId={externalId}")]
        Productos getPrecioArticulo(string sku, string externalId);

        /// <summary>
        /// Returns the FacturasVencidasCheckJSON result for one client id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "checkFacturasVencidas?clienteId={clienteId}")]
        FacturasVencidasCheckJSON checkFacturasVencidas(string clienteId);

        /// <summary>
        /// Returns the items of one order, selected by its code.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getOrderItems?codigoPedido={codigoPedido}")]
        List<OrderItemJSON> getOrderItems(string codigoPedido);

        /// <summary>
        /// Takes no parameters and returns a bare list of UnidadMedida entries.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/getUnidadesMedida", ResponseFormat = WebMessageFormat.Json, Method = "GET")]
        List<UnidadMedida> getUnidadesMedida();

        /// <summary>
        /// Same POST shape as insertaPedido: the JSON string body is deserialized into json.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/insertaPedidoRenvedor", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        String insertaPedidoRenvedor(String json);

        /// <summary>
        /// Returns a bare bool for the given consecutivo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "updateOrderDate?consecutivo={consecutivo}")]
        bool updateOrderDate(String consecutivo);

        ///////////////////////////////NUEVOS ENDPOINTS DE PRECIOS/////////////////////////
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getDescuentoEspecial?clienteId={clienteId}&sku={sku}")]
        DescuentosPorProducto getDescuentoEspecial(string clienteId, string sku);


        ////////////////////////COMPRAS////////////////////////////////////////
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getCompras?fecha={fecha}")]
        ComprasDTO getCompras(DateTime fecha);

        /////////EXONERACIONES///////////////////////
        
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getExoneraciones?lastId={lastId}")]
        ExoneracionesDTO getExoneraciones(string lastId);

        /// <summary>
        /// Returns a bare bool for the given factura.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "checkCompraInternacionalStatus?factura={factura}")]
        bool checkCompraInternacionalStatus(string factura);
    }
}
