using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.Text;

namespace TelleTo.Tests
{
    /// <summary>
    /// Loads the schema and seed.sql, then hosts LorlenoAPI on a free localhost port as Program does.
    /// </summary>
    public class ServicioFixture : IDisposable
    {
        private readonly WebServiceHost host;
        private readonly string direccion;

        public ServicioFixture()
        {
            using (var db = new BaseDatos())
            {
                db.Ejecutar(File.ReadAllText(Archivo("schema.sql")) + File.ReadAllText(Archivo("seed.sql")));
            }
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            direccion = "http://localhost:" + ((IPEndPoint)libre.LocalEndpoint).Port + "/";
            libre.Stop();
            host = new WebServiceHost(typeof(LorlenoAPI), new Uri(direccion));
            host.Open();
        }

        /// <summary>
        /// The body of a GET, or of a POST when cuerpo is given; a status other than 200 throws.
        /// </summary>
        public string Pedir(string ruta, string cuerpo = null)
        {
            using (var cliente = new WebClient { Encoding = Encoding.UTF8 })
            {
                cliente.Headers[HttpRequestHeader.ContentType] = "application/json";
                return cuerpo == null ? cliente.DownloadString(direccion + ruta) : cliente.UploadString(direccion + ruta, cuerpo);
            }
        }

        /// <summary>
        /// The JSON reply read as T; envuelto takes it out of the object that the Wrapped body
        /// style puts it in.
        /// </summary>
        public T Leer<T>(string ruta, string cuerpo = null, bool envuelto = false)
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

        public void Dispose()
        {
            host.Close();
        }

        private static string Archivo(string nombre)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nombre);
        }
    }
}
