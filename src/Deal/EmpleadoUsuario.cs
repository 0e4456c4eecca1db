/*
 * Sends a new employee to a REST endpoint and turns the HTTP outcome into an EstadoOperacion.
 * Agregar serializes the Empleado to JSON and posts it to the URI in the URI_EMPLEADO_AGREGAR app
 * setting. It then maps the status code to a success flag, a message and a code, logging failures
 * through LogError before returning. Exceptions thrown along the way are logged and rethrown.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Configuration;
using System.Net;
using System.Web;

namespace MELLALIN.Deal
{
    public class EmpleadoUsuario
    {

        /// <summary>
        /// Only HttpStatusCode.OK counts as success. A status other than 200, 0, 500 or 400 reaches
        /// the last return with the EstadoOperacion just as its constructor left it.
        /// </summary>
        public EstadoOperacion Agregar( Empleado empleado)
        {
            RestClient client = null;
            RestRequest request = null;
            IRestResponse Response = null;
            EstadoOperacion estado = null;
            try
            {                
                client = new RestClient(ConfigurationManager.AppSettings["URI_EMPLEADO_AGREGAR"]);
                client.AddDefaultHeader("Content-Type", "application/json");
                request = new RestRequest(Method.POST);
                request.RequestFormat = DataFormat.Json;
                // The employee goes in as the raw JSON request body, and RestSharp uses the first
                // argument to AddParameter as the body's content type.
                request.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(empleado), ParameterType.RequestBody);
                request.AddHeader("content-type", "application/json");
                request.AddHeader("Accept", "application/json");
                Response = client.Execute(request);
                estado = new EstadoOperacion();

                if (Response.StatusCode == HttpStatusCode.OK)
                {                    
                    estado.Estado = true;
                    estado.Descripcion = "Operacion exitosa";
                    estado.CodEstadoOperacion = 200;                    
                    return estado;
                }
                else if (Response.StatusCode == 0)
                {
                    // RestSharp reports a status of 0 when no HTTP response arrived, as on a
                    // connection failure or timeout. The transport exception is logged and its
                    // message is returned with code 0.
                    LogError.CapturarException(Response.ErrorException, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    estado.Estado = false;
                    estado.Descripcion = Response.ErrorMessage + ", se cancela la operacion";
                    estado.CodEstadoOperacion = 0;
                    return estado;
                }
                else if (Response.StatusCode == HttpStatusCode.InternalServerError)
                {
                    // A 500 is handled like a transport failure, with the same log call and the
                    // same code 0.
                    LogError.CapturarException(Response.ErrorException, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    estado.Estado = false;
                    estado.Descripcion = Response.ErrorMessage + ", se cancela la operacion";
                    estado.CodEstadoOperacion = 0;
                    return estado;

                }
                else if (Response.StatusCode == HttpStatusCode.BadRequest)
                {
                    // A 400 is logged with the response body through the string overload of
                    // CapturarException. It is reported to the caller as duplicate data whatever
                    // the body says.
                    LogError.CapturarException(Response.Content, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                           Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                    estado.Estado = false;
                    estado.Descripcion = "Datos duplicados, se cancela la operacion";
                    estado.CodEstadoOperacion = 0;
                    return estado;

                }

                return estado;

            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                    Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                // These assignments run after the return value has been captured, so the caller
                // still receives the EstadoOperacion.
                client = null;
                request = null;
                Response = null;
                estado = null;
            }
        }
      
    }
}
