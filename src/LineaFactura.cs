/*
 * One invoice line as returned by getLineasFactura. Cantidad is an int, the two prices are double,
 * and Exento is a string rather than a bool.
 */
namespace TelleTo.Domain
{
    public class LineaFactura
    {
        public int Id { get; set; }
        public int Cantidad { get; set; }
        public string Descripcion { get; set; }
        public double PrecioUnit { get; set; }
        public double TotalLinea { get; set; }
        public string Exento { get; set; }
        public string Sku { get; set; }
    }
}
