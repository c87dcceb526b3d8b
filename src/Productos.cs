/*
 * Catalog item with price, discount, tax and group. It is returned by customSearch,
 * getBestSellers, getOfflineCatalog, getFullCatalogPricesByCustomer and getPrecioArticulo.
 */
namespace TelleTo.Domain
{
    public class Productos
    {
        public string Sku { get; set; }
        public int Qty { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string Exento { get; set; }
        public decimal Descuento { get; set; }
        /// <summary>
        /// An int here, but a string in ProductosSync.
        /// </summary>
        public int idPresentacion { get; set; }

        public string idGrupo { get; set; }

        public decimal Impuesto { get; set; }
    }
}
