/*
 * Plain holder of a price, discount, tax and product group id.
 */
namespace TelleTo.Domain
{
    public class ProductIVA
    {
        public decimal Precio { get; set; }

        public decimal Descuento { get; set; }

        public decimal Impuesto { get; set; }

        public string IdGrupo { get; set; }
    }
}
