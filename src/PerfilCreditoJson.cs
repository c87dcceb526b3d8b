/*
 * Credit profile of one customer, returned in a list by getPerfilCredito: limit, available amount,
 * term, discount, commission and agent.
 */
namespace TelleTo.Domain
{
    public class PerfilCreditoJson
    {
        public string CustomerId { get; set; }
        public decimal LimiteCredito { get; set; }
        public decimal Disponible { get; set; }
        public int Plazo { get; set; }
        public decimal Descuento { get; set; }
        public decimal Comision { get; set; }
        public int Agente { get; set; }
    }
}
