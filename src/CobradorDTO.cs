/*
 * Plain holder for a collector's code, name and commission, with commission stored as a double.
 */
namespace TelleTo.Domain
{
    public class CobradorDTO
    {
        public string CodigoCobrador { get; set; }
        public string Nombre { get; set; }
        public double Comision { get; set; }
    }
}
