/*
 * Exercises the catalog, price, stock and image operations, comparing Leer's typed results and
 * Pedir's raw response text against values the seeded rows should produce.
 * ExistenciasCambianSegunTipo changes A003's stock in the database, so its later counts depend on
 * the changes it makes earlier in the same test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleTo.Domain;
using Xunit;

namespace TelleTo.Tests
{
    /// <summary>
    /// The catalog, price and stock jobs over HTTP, on the rows of seed.sql.
    /// </summary>
    public class CatalogoTests
    {
        [Fact]
        public void CustomSearchBuscaPorCodigoDeBarrasAlNivel()
        {
            // The search text is matched against barcodes as well as codes and names. Price comes
            // from level 2 rather than the article's own column, and Exento arrives as text.
            var arroz = Assert.Single(Servicio.Leer<List<Productos>>("customSearch?searchP=7501001&nivelPrecio=2"));
            Assert.Equal(1100m, arroz.Price);
            Assert.Equal("False", arroz.Exento);
            Assert.Empty(Servicio.Leer<List<Productos>>("customSearch?searchP=descontinuado&nivelPrecio=1"));
        }

        [Fact]
        public void GetProductDaElArticuloONull()
        {
            // getProduct reads PrecioActual from the article's own column, and an unknown code
            // comes back as null.
            Assert.Equal(1000m, Servicio.Leer<ProductosSync>("getProduct?artcode=A001").PrecioActual);
            Assert.Null(Servicio.Leer<ProductosSync>("getProduct?artcode=NOEXISTE"));
        }

        [Fact]
        public void GetProductChangesDesdeLaFecha()
        {
            // The "s" format sends the date as a sortable ISO string. Only A001 is expected to
            // have changed within the last day.
            var cambios = Servicio.Leer<List<ProductosSync>>("getProductChanges?fecha=" + DateTime.Now.AddDays(-1).ToString("s"));
            Assert.Equal("A001", Assert.Single(cambios).Codigo);
        }

        [Fact]
        public void CatalogosActivosAlNivelDelCodigo()
        {
            var catalogo = Servicio.Leer<List<ProductosSync>>("getActiveCatalog?code=2");
            // At level 2, PrecioActual carries the level prices; getOfflineCatalog returns
            // products ordered by code.
            Assert.Equal(new[] { 1100m, 2100m }, catalogo.Select(p => p.PrecioActual));
            var offline = Servicio.Leer<List<Productos>>("getOfflineCatalog?code=1");
            Assert.Equal(new[] { "A001", "A002", "A003" }, offline.Select(p => p.Sku));
        }

        [Fact]
        public void ExistenciasCambianSegunTipo()
        {
            // The raw response wraps the value in disponibleResult; an unknown article gives null,
            // not 0.
            Assert.Equal("{\"disponibleResult\":null}", Servicio.Pedir("disponible?artcode=NOEXISTE"));
            Assert.Equal("{\"disponibleResult\":20}", Servicio.Pedir("disponible?artcode=A003"));
            // Taking away 5 from 20 leaves 15, which the next read confirms.
            Servicio.Pedir("actualizaCantAct?cantidad=5&tipo=resta&artcod=A003");
            Assert.Equal("{\"disponibleResult\":15}", Servicio.Pedir("disponible?artcode=A003"));
            // An unknown tipo and an unknown article each return a message instead of changing
            // anything.
            Assert.Contains("desconocido", Servicio.Pedir("actualizaCantAct?cantidad=5&tipo=otro&artcod=A003"));
            Assert.Contains("no existe", Servicio.Pedir("actualizaCantAct?cantidad=5&tipo=suma&artcod=NOEXISTE"));
            Servicio.Pedir("inventario?cantidad=4&tipo=suma&artcod=A003");
            // A direct connection confirms that inventario changed Inventario, up by the 4 just
            // added, while Cantidad stayed at 15.
            using (var db = new BaseDatos())
            {
                Assert.Equal(4, Convert.ToInt32(db.Escalar("SELECT Inventario FROM Articulo WHERE Codigo = 'A003'")));
                Assert.Equal(15, Convert.ToInt32(db.Escalar("SELECT Cantidad FROM Articulo WHERE Codigo = 'A003'")));
            }
        }

        [Fact]
        public void GetPrecioArticuloUsaDescuentoDeGrupoYExoneracionDelArticulo()
        {
            var arroz = Servicio.Leer<Productos>("getPrecioArticulo?sku=A001&externalId=C001");
            // Expects the group discount of 10 to win over the customer's own, and the exemption
            // to bring the tax down to 0.
            Assert.Equal(new[] { 1000m, 10m, 0m }, new[] { arroz.Price, arroz.Descuento, arroz.Impuesto });
            Assert.Null(Servicio.Leer<Productos>("getPrecioArticulo?sku=A001&externalId=NOEXISTE"));
        }

        [Fact]
        public void GetFullCatalogPricesByCustomerUsaDescuentoPropioYExoneracionVigente()
        {
            var frijol = Servicio.Leer<List<Productos>>("getFullCatalogPricesByCustomer?customerExternalId=C001").Single(p => p.Sku == "A002");
            // With no group discount for A002, the customer's own 5 applies, and the tax stays at
            // 13 because no exemption in force covers A002.
            Assert.Equal(new[] { 2000m, 5m, 13m }, new[] { frijol.Price, frijol.Descuento, frijol.Impuesto });
            var vencida = Servicio.Leer<List<Productos>>("getFullCatalogPricesByCustomer?customerExternalId=C002");
            // For C002 only A001 and A002 are listed, and A001 keeps its full 13 tax because that
            // customer's exemption is no longer in force.
            Assert.Equal(new[] { "A001", "A002" }, vencida.Select(p => p.Sku));
            Assert.Equal(new[] { 1100m, 13m }, new[] { vencida[0].Price, vencida[0].Impuesto });
        }

        [Fact]
        public void GetDescuentoEspecialConElDelCliente()
        {
            var descuento = Servicio.Leer<DescuentosPorProducto>("getDescuentoEspecial?clienteId=C001&sku=A002");
            Assert.Equal(new[] { 7.5m, 5m }, new[] { descuento.descuento, descuento.descuentoMaestroAsignado });
        }

        [Fact]
        public void GetProductImagesDaLasQueFaltanYLasSobrantes()
        {
            // Expects a001-2.jpg to come back as missing from the device, and vieja.jpg as present
            // on the device but not stored.
            var imagenes = Servicio.Leer<ImagesResponse>("getProductImages?sku=A001&imagesOnDevice=a001-1.jpg,vieja.jpg");
            Assert.True(imagenes.success);
            Assert.Equal("a001-2.jpg", Assert.Single(imagenes.data).Name);
            Assert.Equal("vieja.jpg", imagenes.extraImagesOnDevice);
        }
    }
}
