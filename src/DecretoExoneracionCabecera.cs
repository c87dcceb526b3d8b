/*
 * Describes an exoneration header for one client. It holds the general percentage, whether it
 * covers all articles, whether it has a validity period, and its issue and expiry dates;
 * ExoneracionesDTO lists these.
 */
using System;

namespace TelleTo.Domain
{
    public class DecretoExoneracionCabecera
    {
        public string IdExoneracion { get; set; }
        public string IdCliente { get; set; }
        public decimal PorcentageGeneralExo { get; set; }
        public bool TodosArticulos { get; set; }
        public bool TieneVigencia { get; set; }
        public DateTime FechaEmisionExo { get; set; }
        public DateTime FechaVence { get; set; }
    }
}
