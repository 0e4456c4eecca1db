/*
 * Posts a product as JSON to the configured add-product URI and turns the HTTP result into an
 * EstadoOperacion. A 200 reply sets success with code 200. Status 0, 500 and 400 each write a log
 * entry and set failure with code 0 and a Spanish message. Exceptions thrown while building or
 * sending the request are logged and rethrown.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Web.UI;

namespace MELLALIN.Deal
{
    public class Producto
    {

        /// <summary>
        /// The HTTP status, not the reply body, decides the result. The success message and both
        /// failure messages are fixed text apart from RestSharp's ErrorMessage.
        /// </summary>
        public EstadoOperacion Agregar(DllEntityNetframework.Producto producto)
        {
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            EstadoOperacion estadoOperacion = null;
            string URI = string.Empty;
            try
            {

                URI = ConfigurationManager.AppSettings["URI_PRODUCTO_AGREGAR"];

                cliente = new RestClient(URI);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.POST) { RequestFormat = DataFormat.Json };

                // In RestSharp, a RequestBody parameter whose name is a content type sends its
                // value as the raw body with that content type.
                peticion.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(producto), ParameterType.RequestBody);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                respuesta = cliente.Execute(peticion);

                estadoOperacion = new EstadoOperacion();

                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    estadoOperacion.Estado = true;
                    estadoOperacion.Descripcion = "Operacion exitosa";
                    estadoOperacion.CodEstadoOperacion = 200;
                }
                else if (respuesta.StatusCode == 0)
                {
                    LogError.CapturarException(respuesta.ErrorException, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    estadoOperacion.Estado = false;
                    estadoOperacion.Descripcion = respuesta.ErrorMessage + ", se cancela la operacion";
                    estadoOperacion.CodEstadoOperacion = 0;
                }
                else if (respuesta.StatusCode == HttpStatusCode.InternalServerError)
                {
                    LogError.CapturarException(respuesta.ErrorException, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    estadoOperacion.Estado = false;
                    estadoOperacion.Descripcion = respuesta.ErrorMessage + ", se cancela la operacion";
                    estadoOperacion.CodEstadoOperacion = 0;
                }
                else if (respuesta.StatusCode == HttpStatusCode.BadRequest)
                {
                    LogError.CapturarException(respuesta.Content, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    estadoOperacion.Estado = false;
                    estadoOperacion.Descripcion = "Datos duplicados, se cancela la operacion";
                    estadoOperacion.CodEstadoOperacion = 0;
                }

                // For any other status, such as 404, no branch runs, and the returned object keeps
                // whatever values its constructor set.
                return estadoOperacion;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                cliente = null;
                peticion = null;
                respuesta = null;
                // Nulling the local does not affect the object already handed back to the caller.
                estadoOperacion = null;
            }
        }
    }
}
