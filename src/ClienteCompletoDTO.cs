/*
 * Groups a client's name, term, discount, zone id, price list id, and balance and limit in colones
 * as plain settable properties.
 */
namespace TelleTo.Domain
{
    public class ClienteCompletoDTO
    {
        public string Nombre { get; set; }
        public int Plazo { get; set; }
        public decimal Descuento { get; set; }
        public int IdZona { get; set; }
        public int IdListaPrecio { get; set; }
        public decimal SaldoColones { get; set; }
        public decimal LimiteColones { get; set; }
    }
}
