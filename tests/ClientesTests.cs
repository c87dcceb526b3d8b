/*
 * Exercises the customer, credit and reference-data operations against seeded rows in which agent
 * 7 has C001 and C002 active and C003 recently modified. Each test checks one operation through
 * Leer's typed results or Pedir's raw text.
 */
using System.Collections.Generic;
using System.Linq;
using TelleTo.Domain;
using Xunit;

namespace TelleTo.Tests
{
    /// <summary>
    /// The customer and reference-data jobs over HTTP, on the rows of seed.sql.
    /// </summary>
    public class ClientesTests
    {
        [Fact]
        public void CustomSearchClientsFiltraAgenteActivoYTexto()
        {
            // An empty searchP matches every active customer of the agent. The ids are sorted here
            // because the service orders by name.
            var todos = Servicio.Leer<List<SearchClient>>("customSearchClients?searchP=&agente=7");
            Assert.Equal(new[] { "C001", "C002" }, todos.Select(c => c.Id).OrderBy(c => c));
            var mora = Assert.Single(Servicio.Leer<List<SearchClient>>("customSearchClients?searchP=Mora&agente=7"));
            // Currency and CurrencySymbol come from the Moneda row joined by the customer's
            // currency.
            Assert.Equal("USD $", mora.Currency + " " + mora.CurrencySymbol);
        }

        [Fact]
        public void GetClientbyIdDevuelveElClienteONull()
        {
            var cliente = Servicio.Leer<ClientSync>("getClientbyId?clienteId=C001");
            Assert.Equal("Abastecedor Lopez", cliente.Username);
            Assert.Null(Servicio.Leer<ClientSync>("getClientbyId?clienteId=NOEXISTE"));
        }

        [Fact]
        public void GetActiveClientsDejaFueraInactivos()
        {
            var clientes = Servicio.Leer<List<ClientSync>>("getActiveClients?code=7");
            Assert.Equal(new[] { "C001", "C002" }, clientes.Select(c => c.ExternalId));
        }

        [Fact]
        public void SyncClientsDevuelveLosCambiadosEnLaVentana()
        {
            var clientes = Servicio.Leer<List<ClientSync>>("syncClients?code=7&seconds=3600");
            // The one-hour window includes C003, which getActiveClients leaves out, because
            // syncClients does not filter on Activo.
            Assert.Equal(new[] { "C001", "C003" }, clientes.Select(c => c.ExternalId));
        }

        [Fact]
        public void ValorQueWcfNoLeeFallaSoloEsaPeticion()
        {
            // A seconds value that cannot be read as an integer yields an empty response, and the
            // following request is still served.
            Assert.Equal("", Servicio.Pedir("syncClients?code=7&seconds=x"));
            Assert.NotEmpty(Servicio.Pedir("getUnidadesMedida"));
        }

        [Fact]
        public void GetPerfilCreditoRestaSaldosAbiertos()
        {
            var perfiles = Servicio.Leer<List<PerfilCreditoJson>>("getPerfilCredito?agente=7", envuelto: true);
            // Disponible is the credit limit less the open balances in local currency; C001's
            // 850000 agrees with getLimiteCredito below.
            Assert.Equal(850000m, perfiles.Single(p => p.CustomerId == "C001").Disponible);
            Assert.Equal(449500m, perfiles.Single(p => p.CustomerId == "C002").Disponible);
        }

        [Fact]
        public void GetLimiteCreditoSumaFacturasAbiertas()
        {
            var limite = Servicio.Leer<LimiteCreditoJSON>("getLimiteCredito?clienteId=C001");
            // The figures hold together: 350000 total less 200000 paid leaves 150000 pending, and
            // a limit of 1000000 less that leaves 850000.
            Assert.Equal(new[] { 350000m, 200000m, 150000m, 850000m }, new[] { limite.Total, limite.Abonado, limite.TotalPendiente, limite.Disponible });
        }

        [Fact]
        public void ObtenerTipoDeCambioDaElUltimo()
        {
            Assert.Equal(510.25m, Servicio.Leer<decimal>("ObtenerTipoDeCambio"));
        }

        [Fact]
        public void GetUnidadesMedidaDaTodas()
        {
            // Units arrive ordered by idPresentacion, not by description.
            Assert.Equal(new[] { "Unidad", "Caja" }, Servicio.Leer<List<UnidadMedida>>("getUnidadesMedida").Select(u => u.Descripcion));
        }
    }
}
