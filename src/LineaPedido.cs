/*
 * One order line held in Pedido.lineas, with a line number, article code, decimal quantity, exento
 * flag, name and line total.
 */
namespace TelleTo.Domain
{
    public class LineaPedido
    {
        public int numeroLinea { get; set; }
        public string artCod { get; set; }
        public decimal cantidad { get; set; }
        public bool exento { get; set; }
        public string nombre { get; set; }
        public decimal totalLinea { get; set; }
    }
}
