/*
 * Plain holder for a seller's code, name and commission, with commission stored as a double.
 */
namespace TelleTo.Domain
{
    public class VendedorDTO
    {
        public string CodigoVendedor { get; set; }
        public string Nombre { get; set; }
        public double Comision { get; set; }
    }
}
