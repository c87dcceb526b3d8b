/*
 * One past invoice line for a product: invoice date and code, SKU, description, quantity and unit
 * price. getProductHistory returns a list of these.
 */
using System;

namespace TelleTo.Domain
{
    public class ProductHistory
    {
        public DateTime FechaFact { get; set; }
        public string CodigoFact { get; set; }
        public string Sku { get; set; }
        public string Descripcion { get; set; }
        public int Cantidad { get; set; }
        public double PrecioUnit { get; set; }
    }
}
