/*
 * Pairs an int idPresentacion with its description. getUnidadesMedida returns a list of these.
 */
namespace TelleTo.Domain
{
    public class UnidadMedida
    {
        public int idPresentacion { get; set; }
        public string Descripcion { get; set; }
    }
}
