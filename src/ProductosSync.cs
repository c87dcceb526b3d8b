/*
 * Product record used by getProductChanges, getProduct and getActiveCatalog. It holds cost,
 * current and previous prices, minimum order and barcode, plus a quantity discount that pairs
 * CantidadMinDesc with DescuentoCantidad.
 */
namespace TelleTo.Domain
{
    public class ProductosSync
    {
        public string Codigo { get; set; }
        public int Cantidad { get; set; }
        public string Nombre { get; set; }
        public decimal PrecioCosto { get; set; }
        public decimal PrecioActual { get; set; }
        public decimal PrecioAnterior { get; set; }
        public bool Exento { get; set; }
        public int OrdenMinima { get; set; }
        public string CodigoBarras { get; set; }
        public int CantidadMinDesc { get; set; }
        public decimal DescuentoCantidad { get; set; }
        /// <summary>
        /// A string here, while Productos and UnidadMedida use an int.
        /// </summary>
        public string idPresentacion { get; set; }
    }
}
