/*
 * A client match as returned by customSearchClients, with price level, credit limit, discount,
 * phone, term, agent, and currency with its symbol. It carries Id where ClientSync carries
 * ExternalId.
 */
namespace TelleTo.Domain
{
    public class SearchClient
    {
        public string Id { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string NivelPrecio { get; set; }
        public decimal LimiteCredito { get; set; }
        public decimal Descuento { get; set; }
        public string Telefono { get; set; }
        public int Plazo { get; set; }
        public int Agente { get; set; }
        public string Currency { get; set; }
        public string CurrencySymbol { get; set; }
    }
}
