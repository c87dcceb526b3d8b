using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelleTo.Tests
{
    /// <summary>
    /// Loads the schema and seed.sql once, then hosts LorlenoAPI on a free localhost port as
    /// Program does.
    /// </summary>
    public static class Servicio
    {
        private static readonly WebServiceHost Host;
        private static readonly string Direccion;

        static Servicio()
        {
            using (var db = new BaseDatos())
            {
                var carpeta = AppDomain.CurrentDomain.BaseDirectory;
                db.Ejecutar(File.ReadAllText(Path.Combine(carpeta, "schema.sql")) + File.ReadAllText(Path.Combine(carpeta, "seed.sql")));
            }
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            Direccion = "http://localhost:" + ((IPEndPoint)libre.LocalEndpoint).Port + "/";
            libre.Stop();
            Host = new WebServiceHost(typeof(LorlenoAPI), new Uri(Direccion));
            Host.Open();
        }

        /// <summary>
        /// The body of a GET, or of a POST of cuerpo as a JSON string; a status other than 200 throws.
        /// </summary>
        public static string Pedir(string ruta, object cuerpo = null)
        {
            using (var cliente = new WebClient { Encoding = Encoding.UTF8 })
            {
                cliente.Headers[HttpRequestHeader.ContentType] = "application/json";
                return cuerpo == null ? cliente.DownloadString(Direccion + ruta) : cliente.UploadString(Direccion + ruta, Json(Json(cuerpo)));
            }
        }

        /// <summary>
        /// The JSON reply read as T; envuelto takes it out of the object that the Wrapped body
        /// style puts it in.
        /// </summary>
        public static T Leer<T>(string ruta, object cuerpo = null, bool envuelto = false)
        {
            var json = Pedir(ruta, cuerpo);
            if (envuelto)
            {
                json = json.Substring(json.IndexOf(':') + 1, json.Length - json.IndexOf(':') - 2);
            }
            using (var flujo = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(flujo);
            }
        }

        private static string Json(object valor)
        {
            using (var flujo = new MemoryStream())
            {
                new DataContractJsonSerializer(valor.GetType()).WriteObject(flujo, valor);
                return Encoding.UTF8.GetString(flujo.ToArray());
            }
        }
    }
}
