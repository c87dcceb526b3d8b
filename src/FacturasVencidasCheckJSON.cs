/*
 * Result of checkFacturasVencidas: a flag, plus the term, days overdue and document it concerns.
 */
namespace TelleTo.Domain
{
    public class FacturasVencidasCheckJSON
    {
        public bool facturasVencidas { get; set; }
        public int plazo { get; set; }
        public int diasVencida { get; set; }
        public string documento { get; set; }
    }
}
