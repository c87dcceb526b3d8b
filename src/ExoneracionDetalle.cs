/*
 * Ties an exoneration code to a SKU, with nullable created and modified timestamps so either can
 * be absent. ExoneracionesDTO lists these.
 */
using System;

namespace TelleTo.Domain
{
    public class ExoneracionDetalle
    {
        public string CodigoExoneracion { get; set; }
        public string Sku { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> LastModifiedDate { get; set; }
    }
}
