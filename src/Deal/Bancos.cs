/*
 * Fetches the bank list for a provider from an HTTP endpoint whose address comes from app
 * settings, and turns the JSON body into Banco objects. GetProveedorBanco calls the private
 * GetBanco with option 1. GetBanco picks the URL setting, fills the idProveedor URL segment and
 * returns the raw body only on 200 OK, giving null otherwise. GetProveedorBanco passes that null
 * on as null, not as an empty list. Both methods log any exception through
 * LogError.CapturarException, tagged with class and method name, and then rethrow it.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Reflection;

namespace MELLALIN.Deal
{
    public class Bancos
    {
        #region Metodos
        /* OBTENER BANCOS PROVEEDOR  */
        public IList<Banco> GetProveedorBanco(int idProveedor)
        {
            string cadena = string.Empty;
            try
            {
                cadena = GetBanco(idProveedor, 1);
                // A null result (any non-OK status) and an empty body are both turned into a null
                // return, so callers must check for null before iterating.
                if (cadena != null && cadena != string.Empty)
                {
                    return JsonConvert.DeserializeObject<IList<Banco>>(cadena);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                cadena = null;
            }
        }
        #endregion

        #region APIs
        /* API AUX OBTENER BANCOS (PROVEEDOR) */
        private string GetBanco(int Id, int opcion)
        {
            RestClient restClient;
            RestRequest restRequest;
            IRestResponse restResponse;
            string URI = string.Empty;
            try
            {
                // Option 1 is the only value here that gets an address, read from the
                // URI_LISTA_PROVEEDOR_BANCOS setting.
                if (opcion == 1)
                {
                    URI = ConfigurationManager.AppSettings["URI_LISTA_PROVEEDOR_BANCOS"];
                }
                restClient = new RestClient(URI);
                restClient.AddDefaultHeader("Content-Type", "application/json");
                restRequest = new RestRequest(Method.GET);
                restRequest.AddHeader("content-type", "application/json");
                restRequest.AddHeader("Accept", "application/json");
                if (opcion == 1)
                {
                    // A RestSharp UrlSegment parameter replaces an {idProveedor} placeholder in
                    // the configured address, so the setting must contain that placeholder for the
                    // id to reach the service.
                    restRequest.AddParameter("idProveedor", Id, ParameterType.UrlSegment);
                }
                restRequest.RequestFormat = DataFormat.Json;
                restResponse = restClient.Execute(restRequest);
                // Any other status, such as 404 or 500, makes the method return null instead of
                // throwing. The caller cannot tell those cases apart.
                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    return restResponse.Content;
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
                restClient = null;
                restRequest = null;
                restResponse = null;
            }
        }
        #endregion
    }
}
