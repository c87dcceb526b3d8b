/*
 * Pedido models an order: client code, transport, agent, notes, discount, commission, consecutive,
 * cost center and distribution rule, plus its lines. CabeceraPedidoLorleno, declared beside it,
 * holds one document's exempt and taxed amounts and discounts and its sales tax.
 */
using System.Collections.Generic;

namespace TelleTo.Domain
{
    public class Pedido
    {
        public string cliCod { get; set; }
        public string transporte { get; set; }
        public int agente { get; set; }
        public string observaciones { get; set; }
        public string observacionesCxC { get; set; }
        public decimal descuento { get; set; }
        public decimal comision { get; set; }
        public string consecutivo { get; set; }
        public string centroCosto { get; set; }
        public string param1 { get; set; }
        public string reglaDistribucion { get; set; }
        /// <summary>
        /// lineas has no initializer, so it stays null until it is assigned or filled by
        /// deserialization.
        /// </summary>
        public List<LineaPedido> lineas { get; set; }
    }
	
	public class CabeceraPedidoLorleno {
        public string Documento { get; set; }
        public decimal DescuentoExento { get; set; }
        public decimal DescuentoGravado { get; set; }
        public decimal MontoExento { get; set; }
        public decimal MontoGravado { get; set; }
        public decimal ImpVenta { get; set; }
    }
}
