/*
 * Returned by getExoneraciones. It carries exoneration headers and their SKU detail lines as two
 * independent lists.
 */
using System.Collections.Generic;

namespace TelleTo.Domain
{
    public class ExoneracionesDTO
    {
        public List<DecretoExoneracionCabecera> Exoneraciones { get; set; }
        public List<ExoneracionDetalle> LineasExoneracion { get; set; }
    }
}
