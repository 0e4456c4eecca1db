/*
 * Fetches telephone lists for an employee or a supplier from REST endpoints whose URLs come from
 * appSettings, and parses the JSON replies into Telefono entities. GetTelefonoEmpleado builds and
 * sends its own GET request. GetTelefonoProveedor calls the private GetTelefono with opcion 2 and
 * parses the raw text it returns. Any status other than 200 gives null. Exceptions are logged
 * through LogError and rethrown.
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

namespace MELLALIN.Deal
{
    public class Telefono
    { 
        /// <summary>
        /// Returns the parsed list on a 200 status and null for any other status. The empty list
        /// created first is never handed to the caller.
        /// </summary>
        public IList<DllEntityNetframework.Telefono> GetTelefonoEmpleado(int IdEmpleado)
        {
            IList<DllEntityNetframework.Telefono> VO_Telefono = null;
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;

            try
            {
                VO_Telefono = new List<DllEntityNetframework.Telefono>();

                cliente = new RestClient(ConfigurationManager.AppSettings["URI_LISTA_EMPLEADOS_TELEFONO"]);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.GET);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                // The employee id fills an {idEmpleado} placeholder in the configured URI, so id 7
                // fills that segment with "7".
                peticion.AddParameter("idEmpleado", IdEmpleado, ParameterType.UrlSegment);

                peticion.RequestFormat = DataFormat.Json;

                respuesta = cliente.Execute(peticion);


                // Only 200 is treated as success. Errors and transport failures (status 0) all
                // lead to null.
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    VO_Telefono = (JsonConvert.DeserializeObject<IList<DllEntityNetframework.Telefono>>(respuesta.Content));


                    return VO_Telefono;
                }


                return null;
            }
            catch (Exception ex)
            {
                // Logs the "Class - Method" label together with the OS user and the app domain
                // name, then rethrows so the caller still sees the failure.
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                // Clearing locals here does not change the value already being returned.
                VO_Telefono = null;
                cliente = null;
                peticion = null;
                respuesta = null;
            }
        }

        /// <summary>
        /// Passes the supplier id to GetTelefono option 2 ({idProveedor} segment).
        /// </summary>
        public IList<DllEntityNetframework.Telefono> GetTelefonoProveedor(int idProveedor)
        {
            string listaTelefonosProveedor = string.Empty;
            try
            {
                listaTelefonosProveedor = GetTelefono(idProveedor, 2);

                // A null result (non-200) or an empty body returns null without parsing. A body of
                // "[]" still yields an empty list.
                if (listaTelefonosProveedor != null && listaTelefonosProveedor != string.Empty)
                {
                    return JsonConvert.DeserializeObject<IList<DllEntityNetframework.Telefono>>(listaTelefonosProveedor);
                }

                return null;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                // The returned list is already built, so clearing this string has no effect on the
                // caller.
                listaTelefonosProveedor = null;
            }
        }

        /// <summary>
        /// Operacion 1 = Lista Telefono de Empleados, Operacion 2 = Lista Telefono de Proveedor
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="opcion"></param>
        /// <returns></returns>
        private string GetTelefono(int Id, int opcion)
        {
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            string URI = String.Empty;

            try
            {
                // One opcion value decides both the URI and the segment name set below, so each
                // configured URI needs the placeholder that matches its option.
                if (opcion == 1)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_EMPLEADOS_TELEFONO"];
                }
                else if (opcion == 2)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_PROVEEDOR_TELEFONO"];
                }


                cliente = new RestClient(URI);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.GET);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                // Opcion 1 fills {idEmpleado} and opcion 2 fills {idProveedor}. Any other value
                // adds no segment.
                if (opcion == 1)
                {
                    peticion.AddParameter("idEmpleado", Id, ParameterType.UrlSegment);
                }
                else if (opcion == 2)
                {
                    peticion.AddParameter("idProveedor", Id, ParameterType.UrlSegment);
                }

                peticion.RequestFormat = DataFormat.Json;

                respuesta = cliente.Execute(peticion);


                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    // The body is returned unparsed, and the caller converts it into the list type
                    // it needs.
                    return respuesta.Content;

                }


                return null;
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
            }
        }
    }
}
