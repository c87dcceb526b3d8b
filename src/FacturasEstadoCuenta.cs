/*
 * One invoice row as returned by getFacturas, getFacturasActivas and getFacturasEmployee. Saldo,
 * Total and diasPago are double, while Subtotal, discounts, tax and DocRate are decimal, so
 * arithmetic that mixes the two groups needs an explicit cast.
 */
using System;

namespace TelleTo.Domain
{
    public class FacturasEstadoCuenta
    {
        public string Id { get; set; }
        public double Saldo { get; set; }
        public double Total { get; set; }
        /// <summary>
        /// Nullable, so an invoice without a creation date serializes with a null here.
        /// </summary>
        public DateTime? CreatedDate { get; set; }
        public double diasPago { get; set; }
        public string estado { get; set; }
        public string orderId { get; set; }
        public string codigoImpreso { get; set; }
        public decimal Subtotal { get; set; }
        public decimal DescuentoPorc { get; set; }
        public decimal ImpVentas { get; set; }
        public decimal Descuento { get; set; }
        public string ExternalId { get; set; }
        public string Name { get; set; }

        public string Currency { get; set; }

        public decimal DocRate { get; set; }

        public string CurrencySymbol { get; set; }
    }
}
