/*
 * Implements IProveedores against REST endpoints whose URLs come from appSettings. It adds a
 * supplier, creates a purchase order, and lists suppliers by an option code. Both add methods POST
 * the entity as JSON and map the HTTP status into an EstadoOperacion the same way. A 200 reply
 * means success with code 200, while status 0, 500 and 400 are logged and set failure with code 0.
 * AgregarOrdenCompra also reads the reply body on success to get a number. The listing method
 * returns an empty list when the status is not 200. It logs caught exceptions before rethrowing
 * them, whereas the add methods rethrow without logging.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Web;
using System.Web.UI;
using MELLALIN.IServicio;

namespace MELLALIN.Deal
{
    public class Proveedores: IProveedores
    {
        /// <summary>
        /// Transport failures do not throw here. RestSharp reports them as status 0, which the
        /// branches below handle, so only errors raised while building or sending the request reach
        /// the catch.
        /// </summary>
        public EstadoOperacion Agregar(Proveedor proveedor)
        {
            try
            {

                var cliente = new RestClient(ConfigurationManager.AppSettings["URI_PROVEEDOR_AGREGAR"]);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                var peticion = new RestRequest(Method.POST) { RequestFormat = DataFormat.Json };

                // The serialized supplier becomes the raw request body, tagged with the JSON
                // content type given as the parameter name.
                peticion.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(proveedor), ParameterType.RequestBody);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                var respuesta = cliente.Execute(peticion);

                var message = new EstadoOperacion();
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    message.Estado = true;
                    message.Descripcion = "Operacion exitosa";
                    message.CodEstadoOperacion = 200;

                }
                else if (respuesta.StatusCode == 0)
                {
                    // Status 0 means no reply arrived. RestSharp's ErrorException and ErrorMessage
                    // describe the transport failure that gets logged and shown.
                    LogError.CapturarException(respuesta.ErrorException, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    message.Estado = false;
                    message.Descripcion = respuesta.ErrorMessage + ", se cancela la operacion";
                    message.CodEstadoOperacion = 0;
                }
                else if (respuesta.StatusCode == HttpStatusCode.InternalServerError)
                {
                    LogError.CapturarException(respuesta.ErrorException, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    message.Estado = false;
                    message.Descripcion = respuesta.ErrorMessage + ", se cancela la operacion";
                    message.CodEstadoOperacion = 0;
                }
                else if (respuesta.StatusCode == HttpStatusCode.BadRequest)
                {
                    // A 400 is always reported to the caller as duplicated data. Only the log
                    // keeps the body the server actually sent.
                    LogError.CapturarException(respuesta.Content, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    message.Estado = false;
                    message.Descripcion = "Datos duplicados, se cancela la operacion";
                    message.CodEstadoOperacion = 0;
                }

                // A status outside 200, 0, 500 and 400 returns the object with the values its
                // constructor set.
                return message;
            }
            catch (Exception)
            {
                // This rethrow does not call LogError, so exceptions from this method are recorded
                // only if the caller logs them.
                throw;
            }

        }


        /// <summary>
        /// Follows the same flow and status mapping as Agregar. On a 200 reply it also parses the
        /// body as an integer into CodOperacion.
        /// </summary>
        public EstadoOperacion AgregarOrdenCompra(OrdenCompra ordenCompra)
        {
            try
            {

                var cliente = new RestClient(ConfigurationManager.AppSettings["URI_PROVEEDOR_GenerarOrderCompra"]);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                var peticion = new RestRequest(Method.POST) { RequestFormat = DataFormat.Json };

                peticion.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(ordenCompra), ParameterType.RequestBody);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                var respuesta = cliente.Execute(peticion);

                var message = new EstadoOperacion();
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    message.Estado = true;
                    message.Descripcion = "Operacion exitosa";
                    // The 200 body must be a bare JSON integer such as 1024. Any other body makes
                    // DeserializeObject<int> throw, and that exception is rethrown without being
                    // logged.
                    message.CodOperacion = JsonConvert.DeserializeObject<int>(respuesta.Content);
                    message.CodEstadoOperacion = 200;
                }
                else if (respuesta.StatusCode == 0)
                {
                    LogError.CapturarException(respuesta.ErrorException, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    message.Estado = false;
                    message.Descripcion = respuesta.ErrorMessage + ", se cancela la operacion";
                    message.CodEstadoOperacion = 0;
                }
                else if (respuesta.StatusCode == HttpStatusCode.InternalServerError)
                {
                    LogError.CapturarException(respuesta.ErrorException, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    message.Estado = false;
                    message.Descripcion = respuesta.ErrorMessage + ", se cancela la operacion";
                        message.CodEstadoOperacion = 0;
                }
                else if (respuesta.StatusCode == HttpStatusCode.BadRequest)
                {
                    // A 400 is reported as duplicated data, the same as in Agregar, with the raw
                    // body kept only in the log.
                    LogError.CapturarException(respuesta.Content, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    message.Estado = false;
                    message.Descripcion = "Datos duplicados, se cancela la operacion";
                        message.CodEstadoOperacion = 0;
                }

                return message;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// op values 1 and 2 select configured URIs. For values outside 1 to 3, URI stays an empty
        /// string.
        /// </summary>
        public IList<Proveedor> ListadoProveedor(int op)
        {
            IList<Proveedor> VO_Proveedor = null;
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            string URI = string.Empty;
            try
            {
                if (op == 1)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_PROVEEDOR_ACTIVOS"];
                }
                else if (op == 2)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_PROVEEDOR_NOACTIVOS"];
                }
                else if (op == 3)
                {
                    URI = ConfigurationManager.AppSettings[""];
                }
                // The empty list becomes the result whenever the status is not 200. Only a 200
                // replaces it with the parsed suppliers.
                VO_Proveedor = new List<Proveedor>();
                cliente = new RestClient(URI);
                cliente.AddDefaultHeader("Content-Type", "application/json");
                peticion = new RestRequest(Method.GET);
                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");
                peticion.RequestFormat = DataFormat.Json;
                // No segment parameters are added, so the configured URI is requested exactly as
                // written.
                respuesta = cliente.Execute(peticion);
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    VO_Proveedor = JsonConvert.DeserializeObject<IList<Proveedor>>(respuesta.Content);
                }
                return VO_Proveedor;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                VO_Proveedor = null;
                cliente = null;
                peticion = null;
                respuesta = null;
            }
        }
    }
}
