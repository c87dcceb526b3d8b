/*
 * Exercises the purchase and exemption endpoints end to end. Each test sends a query string
 * through Servicio, which seeds the database once and hosts the service, and then checks the
 * decoded JSON or the raw reply text against the seeded rows.
 */
using System;
using System.Linq;
using TelleTo.Domain;
using Xunit;

namespace TelleTo.Tests
{
    /// <summary>
    /// The purchase and exemption jobs over HTTP, on the rows of seed.sql.
    /// </summary>
    public class ComprasExoneracionesTests
    {
        [Fact]
        public void GetComprasDesdeLaFechaConSusLineas()
        {
            // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss date that does not depend on
            // culture. A window of seven days back should hold only purchase P001, and both of its
            // lines should carry supplier PR01.
            var compras = Servicio.Leer<ComprasDTO>("getCompras?fecha=" + DateTime.Now.AddDays(-7).ToString("s"));
            Assert.Equal("P001", Assert.Single(compras.Compras).Documento);
            Assert.Equal(new[] { "PR01", "PR01" }, compras.LineasCompra.Select(l => l.Proveedor));
        }

        [Fact]
        public void CheckCompraInternacionalStatusSoloRecibidaCompleta()
        {
            // Pedir returns the raw body, so the boolean is compared as text. An unknown invoice
            // still answers with status 200 and "false", because any other status would make Pedir
            // throw.
            Assert.Equal("true", Servicio.Pedir("checkCompraInternacionalStatus?factura=P001"));
            Assert.Equal("false", Servicio.Pedir("checkCompraInternacionalStatus?factura=P002"));
            Assert.Equal("false", Servicio.Pedir("checkCompraInternacionalStatus?factura=NOEXISTE"));
        }

        [Fact]
        public void GetExoneracionesDespuesDelUltimoId()
        {
            // Passing lastId=E001 leaves only E002. Leaving lastId out returns both exemptions in
            // order, and the seed holds just one exemption line, for A001.
            Assert.Equal("E002", Assert.Single(Servicio.Leer<ExoneracionesDTO>("getExoneraciones?lastId=E001").Exoneraciones).IdExoneracion);
            var todas = Servicio.Leer<ExoneracionesDTO>("getExoneraciones");
            Assert.Equal(new[] { "E001", "E002" }, todas.Exoneraciones.Select(e => e.IdExoneracion));
            Assert.Equal("A001", Assert.Single(todas.LineasExoneracion).Sku);
        }
    }
}
