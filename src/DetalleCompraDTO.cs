/*
 * One line of a purchase document. It carries the document code, line number, ordered and received
 * quantities, supplier, cost, price, tax, discount, subtotal and currency code; ComprasDTO holds
 * these in LineasCompra, apart from the headers.
 */
namespace TelleTo.Domain
{
    public class DetalleCompraDTO
    {
        public string Documento { get; set; }
        public string Sku { get; set; }
        public int NumeroLinea { get; set; }
        public decimal CantidadPedida { get; set; }
        public decimal CantidadRecibida { get; set; }
        public string Proveedor { get; set; }
        public decimal Costo { get; set; }
        public decimal Precio { get; set; }
        public decimal Impuesto { get; set; }
        public decimal Descuento { get; set; }
        public decimal Subtotal { get; set; }
        public string Moneda { get; set; }
    }
}
