/*
 * Plain record of the discount given to one client for one product group.
 */
namespace TelleTo.Domain
{
    public class DescuentoClienteGrupoProd
    {
        public string IdCliente { get; set; }
        public string IdGrupo { get; set; }
        public decimal Descuento { get; set; }
    }
}
