/*
 * Credit summary that getLimiteCredito returns for one client: total, amount paid, pending total,
 * limit and available amount, all decimal.
 */
namespace TelleTo.Domain
{
    public class LimiteCreditoJSON
    {
        public string Cliente { get; set; }
        public decimal Total { get; set; }
        public decimal Abonado { get; set; }
        public decimal TotalPendiente { get; set; }
        public decimal Limite { get; set; }
        public decimal Disponible { get; set; }
    }
}
