/*
 * Calls the login REST endpoints behind the ILogin contract. ObtenerLogin posts a user name and
 * password and deserializes the returned employee. UpdateLogin sends a PUT that changes an
 * employee's credentials and wraps the reply in an EstadoProceso. Both build the address from an
 * app setting plus a RestSharp URL segment, and both log and rethrow any exception.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Configuration;
using System.Net;
using System.Web;
using MELLALIN.IServicio;

namespace MELLALIN.Deal
{
    public class LoginApi : ILogin
    {
        public Empleado ObtenerLogin(string user, string password)
        {
            RestClient client = null;
            RestRequest request = null;
            IRestResponse response = null;
            Empleado empleado = null;

            try
            {
                // The Empleado created here is only overwritten on success and is never returned
                // itself.
                empleado = new Empleado();
                // The client has no base address, so the full endpoint comes from request.Resource
                // below.
                client = new RestClient();
                client.AddDefaultHeader("Content-Type", "application/json");
                request = new RestRequest(Method.POST);
                request.AddHeader("content-type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.Resource = ConfigurationManager.AppSettings["URILOGIN"];
                // UrlSegment fills a {Userlogin} placeholder in the configured URILOGIN resource.
                // The user name is also sent inside the JSON body.
                request.AddParameter("Userlogin", user, ParameterType.UrlSegment);
                request.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(new DllEntityNetframework.Login { Userlogin = user, Password = password }), ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;

                response = client.Execute(request);
                // Any non-200 status, including 0 when no response arrived, returns null.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    empleado = JsonConvert.DeserializeObject<Empleado>(response.Content);
                    return empleado;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                    Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                client = null;
                request = null;
                response = null;
                // This runs after the return value has been captured, so the caller still receives
                // the deserialized employee.
                empleado = null;
            }
        }

        public EstadoProceso UpdateLogin(int idEmpleado, string passwordVieja, DllEntityNetframework.Login login)
        {
            RestClient client = null;
            RestRequest request = null;
            IRestResponse response = null;
            EstadoProceso estadoProceso = null;

            try
            {

                client = new RestClient();
                client.AddDefaultHeader("Content-Type", "application/json");
                request = new RestRequest(Method.PUT);
                request.AddHeader("content-type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.Resource = ConfigurationManager.AppSettings["URI_Login_Update"];
                // idEmpleado fills an {idEmpleado} placeholder in the URI_Login_Update resource.
                request.AddParameter("idEmpleado", idEmpleado, ParameterType.UrlSegment);
                request.RequestFormat = DataFormat.Json;
                // The anonymous object serializes with the property names passwordVieja and login,
                // and those become the field names the endpoint receives.
                request.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(new { passwordVieja, login }), ParameterType.RequestBody);
                response = client.Execute(request);
                estadoProceso = new EstadoProceso();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // On success the body is read as a JSON string, so a reply of "ok" in quotes
                    // becomes the text ok in Descripcion.
                    estadoProceso.Descripcion = JsonConvert.DeserializeObject<string>(response.Content);
                    estadoProceso.Estado = true;
                }
                else
                {
                    // On failure the raw body is kept as is, and it may be empty when no response
                    // arrived.
                    estadoProceso.Descripcion = response.Content;
                    estadoProceso.Estado = false;
                }

                return estadoProceso;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                    Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                client = null;
                request = null;
                response = null;
                estadoProceso = null;
            }
        }

    }

}
