/*
 * Returned by getDescuentoEspecial. It pairs an id with two decimal discounts, and its lowercase
 * names become the JSON member names as written.
 */
namespace TelleTo.Domain
{
    public class DescuentosPorProducto
    {
        public string id { get; set; }
        public decimal descuento { get; set; }
        public decimal descuentoMaestroAsignado { get; set; }
    }
}
