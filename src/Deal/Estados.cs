/*
 * Fetches one of several status catalogs from a REST service and deserializes it into a list of
 * Estado objects. The public ListadoEstados hands the HTTP GET to the private ListadoEstado. That
 * method picks the endpoint from app settings by an option number and returns the raw JSON body,
 * or an empty string when the status is not 200. ListadoEstados turns that empty string into null.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Web;

namespace MELLALIN.Deal
{
    public class Estados
    {
        public IList<Estado> ListadoEstados(int op)
        {
            string data = string.Empty;
            try
            {
                data = ListadoEstado(op);
                // An empty string is how ListadoEstado signals a non-200 response, so callers must
                // handle a null list as well as an empty one.
                if (data != string.Empty)
                    return JsonConvert.DeserializeObject<IList<Estado>>(data);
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
                data = null;
            }
        }
        private string ListadoEstado(int op)
        {
            RestClient client = null;
            RestRequest request = null;
            IRestResponse response = null;

            string strUri = string.Empty;
            try
            {
                // An op of 1, 2 or 3 selects the URI_LISTA_ESTADO_RECURSO,
                // URI_LISTA_ESTADO_OPERACION or URI_LISTA_ESTADO_LOGIN setting. Any other value
                // leaves strUri empty, and the request is still built and executed with it.
                if (op == 1)
                    strUri = ConfigurationManager.AppSettings["URI_LISTA_ESTADO_RECURSO"];
                else if (op == 2)
                    strUri = ConfigurationManager.AppSettings["URI_LISTA_ESTADO_OPERACION"];
                else if (op == 3)
                    strUri = ConfigurationManager.AppSettings["URI_LISTA_ESTADO_LOGIN"];


                client = new RestClient(strUri);
                client.AddDefaultHeader("Content-Type", "application/json");
                request = new RestRequest(Method.GET);
                request.AddHeader("content-type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.RequestFormat = DataFormat.Json;
                response = client.Execute(request);
                // Only a 200 yields content. Every other status, including 0 when no response
                // arrived, collapses to an empty string and is not logged here.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return response.Content;
                }
                else
                    return string.Empty;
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
            }
        }
    }
}
