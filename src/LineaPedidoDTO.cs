/*
 * One order line tied to its document by Documento. It holds the ordered quantity, the delivered
 * quantity split into current, previous and total, plus list price, discount, tax, exchange rate
 * and subtotal; EXENTO is a bool here, unlike the string Exento in LineaFactura and Productos.
 */
namespace TelleTo.Domain
{
    public class LineaPedidoDTO
    {
        public string Documento { get; set; }
        public string IdArticulo { get; set; }
        public decimal CantPedida { get; set; }
        public decimal CantEntregada { get; set; }
        public decimal CantEntrAnt { get; set; }
        public decimal CantEntrTotal { get; set; }
        public decimal PrecioLista { get; set; }
        public decimal Descuento { get; set; }
        public decimal Total { get; set; }
        public decimal ImpVenta { get; set; }
        public decimal TipoCambio { get; set; }
        public int IdItem { get; set; }
        public string NombreArticulo { get; set; }
        public bool EXENTO { get; set; }
        public decimal Subtotal { get; set; }
    }
}
