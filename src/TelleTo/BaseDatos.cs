using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Globalization;

namespace TelleTo
{
    /// <summary>
    /// Connection to the ERP database through the provider that App.config's "ERP" connection
    /// string names. Each query fills its DTO by matching column aliases to property names.
    /// </summary>
    public class BaseDatos : IDisposable
    {
        private static readonly ConnectionStringSettings Config = ConfigurationManager.ConnectionStrings["ERP"];
        private static readonly DbProviderFactory Fabrica = DbProviderFactories.GetFactory(Config.ProviderName);
        private readonly DbConnection conexion;
        private DbTransaction transaccion;

        public BaseDatos()
        {
            conexion = Fabrica.CreateConnection();
            conexion.ConnectionString = Config.ConnectionString;
            conexion.Open();
        }

        /// <summary>
        /// Runs every later command in one transaction until Confirmar.
        /// </summary>
        public void Iniciar()
        {
            transaccion = conexion.BeginTransaction();
        }

        public void Confirmar()
        {
            transaccion.Commit();
        }

        /// <summary>
        /// Rows of the query as T; parametros alternate each "@name" with its value.
        /// </summary>
        public List<T> Lista<T>(string sql, params object[] parametros) where T : new()
        {
            var lista = new List<T>();
            using (var comando = Comando(sql, parametros))
            using (var lector = comando.ExecuteReader())
            {
                while (lector.Read())
                {
                    var item = new T();
                    for (int i = 0; i < lector.FieldCount; i++)
                    {
                        var propiedad = typeof(T).GetProperty(lector.GetName(i));
                        if (propiedad != null && !lector.IsDBNull(i))
                        {
                            var tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                            propiedad.SetValue(item, Convert.ChangeType(lector.GetValue(i), tipo, CultureInfo.InvariantCulture));
                        }
                    }
                    lista.Add(item);
                }
            }
            return lista;
        }

        /// <summary>
        /// First row of the query as T, or null when there is none.
        /// </summary>
        public T Uno<T>(string sql, params object[] parametros) where T : class, new()
        {
            var lista = Lista<T>(sql, parametros);
            return lista.Count > 0 ? lista[0] : null;
        }

        /// <summary>
        /// First column of the first row, or null when there is no row or its value is NULL.
        /// </summary>
        public object Escalar(string sql, params object[] parametros)
        {
            using (var comando = Comando(sql, parametros))
            {
                var valor = comando.ExecuteScalar();
                return valor == DBNull.Value ? null : valor;
            }
        }

        /// <summary>
        /// Runs an INSERT, UPDATE or DELETE and returns the rows it changed.
        /// </summary>
        public int Ejecutar(string sql, params object[] parametros)
        {
            using (var comando = Comando(sql, parametros))
            {
                return comando.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one row into tabla, with a column for each string or value property of the
        /// objects, named as the property.
        /// </summary>
        public int Insertar(string tabla, params object[] objetos)
        {
            var columnas = new List<string>();
            var parametros = new List<object>();
            foreach (var objeto in objetos)
            {
                foreach (var propiedad in objeto.GetType().GetProperties())
                {
                    if (propiedad.PropertyType.IsValueType || propiedad.PropertyType == typeof(string))
                    {
                        columnas.Add(propiedad.Name);
                        parametros.Add("@" + propiedad.Name);
                        parametros.Add(propiedad.GetValue(objeto));
                    }
                }
            }
            return Ejecutar("INSERT INTO " + tabla + " (" + string.Join(", ", columnas) + ") VALUES (@" + string.Join(", @", columnas) + ")", parametros.ToArray());
        }

        public void Dispose()
        {
            transaccion?.Dispose();
            conexion.Dispose();
        }

        private DbCommand Comando(string sql, object[] parametros)
        {
            var comando = conexion.CreateCommand();
            comando.CommandText = sql;
            comando.Transaction = transaccion;
            for (int i = 0; i < parametros.Length; i += 2)
            {
                var parametro = comando.CreateParameter();
                parametro.ParameterName = (string)parametros[i];
                parametro.Value = parametros[i + 1] ?? DBNull.Value;
                comando.Parameters.Add(parametro);
            }
            return comando;
        }
    }
}
