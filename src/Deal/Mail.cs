/*
 * Fetches email lists for an employee or a supplier from REST endpoints whose base URLs come from
 * appSettings, and turns the JSON replies into lists of Mail entities. GetMailEmpleado builds and
 * sends its own GET request. GetMailProveedor calls the private GetMail with opcion 2 and then
 * parses the raw text it gets back. A status other than 200 gives null, not an empty list.
 * Exceptions are logged through LogError and then rethrown.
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
    public class Mail
    {

        /// <summary>
        /// Callers must handle null for any non-200 status. The empty list created at the start is
        /// replaced on a 200 and is not returned otherwise.
        /// </summary>
        public IList<DllEntityNetframework.Mail> GetMailEmpleado(int IdEmpleado)
        {
            IList<DllEntityNetframework.Mail> VO_Mail = null;
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;

            try
            {
                VO_Mail = new List<DllEntityNetframework.Mail>();

                cliente = new RestClient(ConfigurationManager.AppSettings["URI_LISTA_EMPLEADOS_MAIL"]);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.GET);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                // RestSharp puts this value in place of an {idEmpleado} placeholder in the
                // configured URI, so the employee id 42 fills that segment with "42".
                peticion.AddParameter("idEmpleado", IdEmpleado, ParameterType.UrlSegment);

                peticion.RequestFormat = DataFormat.Json;

                respuesta = cliente.Execute(peticion);


                // Only 200 counts as success. A 404, or a transport failure that RestSharp reports
                // as status 0, falls through to return null.
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    VO_Mail = (JsonConvert.DeserializeObject<IList<DllEntityNetframework.Mail>>(respuesta.Content));


                    return VO_Mail;
                }


                return null;
            }
            catch (Exception ex)
            {
                // The log entry is labelled "Class - Method" and carries the OS user name and the
                // app domain name. The bare throw keeps the original stack trace.
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                // Clearing these locals does not affect the caller, because the return value was
                // already evaluated before finally runs.
                VO_Mail = null;
                cliente = null;
                peticion = null;
                respuesta = null;
            }
        }

        public IList<DllEntityNetframework.Mail> GetMailProveedor(int idProveedor)
        {
            string listaMailProveedor = string.Empty;
            try
            {
                // Opcion 2 selects the supplier mail URI and fills the {idProveedor} segment with
                // the id.
                listaMailProveedor = GetMail(idProveedor, 2);

                // Both null (a non-200 reply) and an empty body return null without parsing. A
                // body of "[]" still parses to an empty list.
                if (listaMailProveedor != null && listaMailProveedor != string.Empty)
                {
                    return JsonConvert.DeserializeObject<IList<DllEntityNetframework.Mail>>(listaMailProveedor);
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
                listaMailProveedor = null;
            }
        }

        /// <summary>
        /// Operacion 1 = Lista Mail de Empleados, Operacion 2 = Lista Mail de Proveedor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="opcion"></param>
        /// <returns></returns>
        private string GetMail(int id, int opcion)
        {
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            string URI = String.Empty;

            try
            {
                // The same opcion value picks the URI here and the segment name further down, so
                // each configured URI must use the placeholder name that matches its option.
                if (opcion == 1)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_EMPLEADOS_MAIL"];
                }
                else if (opcion == 2)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_PROVEEDOR_MAIL"];
                }

                cliente = new RestClient(URI);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.GET);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                if (opcion == 1)
                {
                    peticion.AddParameter("idEmpleado", id, ParameterType.UrlSegment);
                }
                else if (opcion == 2)
                {
                    peticion.AddParameter("idProveedor", id, ParameterType.UrlSegment);
                }

                peticion.RequestFormat = DataFormat.Json;

                respuesta = cliente.Execute(peticion);


                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    // The raw JSON text is returned, and each caller deserializes it into the type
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
