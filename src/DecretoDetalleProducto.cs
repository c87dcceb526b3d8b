/*
 * Links one exoneration id to one article id, along with a general exoneration percentage.
 */
namespace TelleTo.Domain
{
    public class DecretoDetalleProducto
    {
        public string IdExoneracion { get; set; }
        public string IdArticulo { get; set; }
        public decimal PorcentageGeneralExo { get; set; }
    }
}
