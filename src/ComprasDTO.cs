/*
 * Pairs purchase headers with their detail lines in two separate lists. getCompras returns this
 * type.
 */
using System.Collections.Generic;

namespace TelleTo.Domain
{
    public class ComprasDTO
    {
        public List<CompraDTO> Compras { get; set; }
        public List<DetalleCompraDTO> LineasCompra { get; set; }
    }
}
