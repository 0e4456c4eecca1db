/*
 * Implements IOrdenesCompra by calling purchase-order REST endpoints whose URLs come from
 * appSettings. It can list orders by an option code, list orders by order number, and send an
 * authorize or reject request with PUT. The two listing methods start from an empty list, so a
 * status other than 200 gives an empty list rather than null. The authorize/reject method reduces
 * the reply to a bool that is true only on HTTP 200. Every method logs caught exceptions through
 * LogError and rethrows them.
 */
using DllEntityNetframework;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using Newtonsoft.Json;
using System.Net;
using System.Web.UI;
using MELLALIN.IServicio;
using System.Reflection;

namespace MELLALIN.Deal
{
    public class OrdenesCompra: IOrdenesCompra
    {
        /// <summary>
        /// op chooses one of three configured listing URIs, for values 1, 2 or 3. For any other
        /// value URI stays an empty string when the client is built.
        /// </summary>
        public IList<OrdenCompra_Detalle> GetOrdenCompraListado(int op)
        {
            IList<OrdenCompra_Detalle> VO_OrderCompra = null;
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            string URI = string.Empty;
            try
            {
                if (op == 1)
                {
                    URI = ConfigurationManager.AppSettings["URI_ORDENCOMPRA_LISTA_TODO"];
                }
                else if (op == 2)
                {
                    URI = ConfigurationManager.AppSettings["URI_ORDENCOMPRA_LISTA_PENDIENTEAUTORIZAR"];
                }
                else if (op == 3)
                {
                    URI = ConfigurationManager.AppSettings["URI_ORDENCOMPRA_LISTA_AUTORIZADO"];
                }
                // Because the list starts out empty, a non-200 reply such as a 500 returns a list
                // with Count 0.
                VO_OrderCompra = new List<OrdenCompra_Detalle>();

                cliente = new RestClient(URI);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.GET);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                peticion.RequestFormat = DataFormat.Json;

                // RestSharp's Execute does not throw on HTTP error codes. Transport errors appear
                // as status 0 with ErrorException set, and they end up in the empty-list path.
                respuesta = cliente.Execute(peticion);

                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    VO_OrderCompra = JsonConvert.DeserializeObject<IList<OrdenCompra_Detalle>>(respuesta.Content);
                }

                // A 200 reply whose body is the JSON literal null makes this return null instead
                // of a list.
                return VO_OrderCompra;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                VO_OrderCompra = null;
                cliente = null;
                peticion = null;
                respuesta = null;
            }
        }

        /// <summary>
        /// Follows the same GET-and-parse flow as the listing method above, but against one fixed
        /// URI with the order number filled into an {nroOrdenCompra} segment.
        /// </summary>
        public IList<OrdenCompra_Detalle> GetOrdenCompraListado_Pendiente_XNroOrdenCompra(int NroOrdenCompra)
        {
            IList<OrdenCompra_Detalle> VO_OrderCompra = null;
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            string URI = string.Empty;
            try
            {
                VO_OrderCompra = new List<OrdenCompra_Detalle>();

                URI = ConfigurationManager.AppSettings["URI_ORDENCOMPRA_LISTA_PENDIENTEAUTORIZAR_XNROCOMPRA"];

                cliente = new RestClient(URI);

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.GET);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");
                peticion.AddParameter("nroOrdenCompra", NroOrdenCompra, ParameterType.UrlSegment);

                peticion.RequestFormat = DataFormat.Json;

                respuesta = cliente.Execute(peticion);

                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    VO_OrderCompra = JsonConvert.DeserializeObject<IList<OrdenCompra_Detalle>>(respuesta.Content);
                }

                return VO_OrderCompra;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                VO_OrderCompra = null;
                cliente = null;
                peticion = null;
                respuesta = null;
            }
        }

        /// <summary>
        /// operacion 1 uses the authorize URI and 2 uses the reject URI. Both send idNroOrdenCompra
        /// and idEmpleado as URL segments and return true only on a 200 status.
        /// </summary>
        public bool AutorizarRechazarOrdenCompra(int idNroOrdenCompra, int idEmpleado, int operacion)
        {
            RestClient cliente = null;
            RestRequest peticion = null;
            IRestResponse respuesta = null;
            EstadoProceso estadoProceso = null;

            try
            {
                // The client gets no base URL here. The address comes from the request Resource
                // set below, which must carry both segment placeholders.
                cliente = new RestClient();

                cliente.AddDefaultHeader("Content-Type", "application/json");

                peticion = new RestRequest(Method.PUT);

                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");

                if (operacion == 1)
                {
                    peticion.Resource = ConfigurationManager.AppSettings["URI_ORDENCOMPRA_AUTORIZAR"];
                }
                else if (operacion == 2)
                {
                    peticion.Resource = ConfigurationManager.AppSettings["URI_ORDENCOMPRA_RECHAZAR"];
                }

                peticion.AddParameter("idNroOrdenCompra", idNroOrdenCompra, ParameterType.UrlSegment);
                peticion.AddParameter("idEmpleado", idEmpleado, ParameterType.UrlSegment);

                peticion.RequestFormat = DataFormat.Json;

                respuesta = cliente.Execute(peticion);

                estadoProceso = new EstadoProceso();
                // Both branches parse the body as a JSON string into Descripcion, but only Estado
                // reaches the caller. A body that is not a JSON string makes this parse throw, and
                // that exception is logged and rethrown instead of returning false.
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    estadoProceso.Descripcion = JsonConvert.DeserializeObject<string>(respuesta.Content);
                    estadoProceso.Estado = true;
                }
                else
                {
                    estadoProceso.Descripcion = JsonConvert.DeserializeObject<string>(respuesta.Content);
                    estadoProceso.Estado = false;
                }

                return estadoProceso.Estado;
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
                estadoProceso = null;
            }
        }
    }
}
