/*
 * Carries one client record as flat public get/set properties. ILorlenoAPI returns it from
 * getClientbyId, getActiveClients and syncClients, and the JSON member names come from these
 * property names, so renaming a property changes what those endpoints emit.
 */
namespace TelleTo.Domain
{
    public class ClientSync {
        public string ExternalId {
            get;
            set;
        }
        public string Username {
            get;
            set;
        }

        public string Email {
            get;
            set;
        }

        public string Direccion { get; set; }
        public decimal LimiteCredito { get; set; }
        public decimal Descuento { get; set; }
        public int Transporte { get; set; }
        public decimal Comision { get; set; }
        public int Agente { get; set; }
        public string NombreFantasia { get; set; }
        public string Telefono { get; set; }
        public int Plazo { get; set; }
        public string NivelPrecio { get; set; }
        /// <summary>
        /// Agentes is kept as a string, apart from the int Agente above.
        /// </summary>
        public string Agentes { get; set; }
        public bool Activo { get; set; }
    }
}
