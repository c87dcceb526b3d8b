using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.Text;
using Xunit;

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
        /// The status code and body of a request to the service.
        /// </summary>
        public Tuple<HttpStatusCode, string> Pedir(string ruta, string cuerpo = null)
        {
            var peticion = (HttpWebRequest)WebRequest.Create(direccion + ruta);
            if (cuerpo != null)
            {
                peticion.Method = "POST";
                peticion.ContentType = "application/json";
                var bytes = Encoding.UTF8.GetBytes(cuerpo);
                peticion.GetRequestStream().Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse respuesta;
            try
            {
                respuesta = (HttpWebResponse)peticion.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                respuesta = (HttpWebResponse)e.Response;
            }
            using (respuesta)
            using (var lector = new StreamReader(respuesta.GetResponseStream()))
            {
                return Tuple.Create(respuesta.StatusCode, lector.ReadToEnd());
            }
        }

        /// <summary>
        /// The JSON reply of a GET or POST, read as T; envuelto takes it out of the object that
        /// the Wrapped body style puts it in.
        /// </summary>
        public T Leer<T>(string ruta, string cuerpo = null, bool envuelto = false)
        {
            var respuesta = Pedir(ruta, cuerpo);
            Assert.Equal(HttpStatusCode.OK, respuesta.Item1);
            var json = respuesta.Item2;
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
