using System;

namespace TelleTo.Domain
{
    /// <summary>
    /// Purchase header; its lines, DetalleCompraDTO, join it through Documento.
    /// </summary>
    public class CompraDTO
    {
        public string Documento { get; set; }
        public string Proveedor { get; set; }
        public DateTime Fecha { get; set; }
        public decimal Total { get; set; }
    }
}
