/*
 * Fetches the lookup lists and a few id-based lists that fill the site's drop-downs, each by one
 * HTTP GET to a back-end address. Every public method only names an appSettings key, and for the
 * id-based ones a URL segment name and value, and hands them to GetDatos, which builds the
 * request, checks for HTTP 200 and deserializes the JSON body into the requested type. A non-200
 * answer yields null rather than an empty list, so callers must handle null.
 */
using DllEntityNetframework;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Reflection;
using MELLALIN.IServicio;

namespace MELLALIN.Deal
{
    public class DatosCombo : IDatosCombo
    {
        #region Metodos
        public IList<Sexo> GetSexo()
        {
            return GetDatos<IList<Sexo>>("URI_LISTA_SEXO");
        }

        public IList<TipoDocumento> GetTipoDocumento()
        {
            return GetDatos<IList<TipoDocumento>>("URI_LISTA_TIPODOCUMENTO");
        }

        public IList<Pais> GetPais()
        {
            return GetDatos<IList<Pais>>("URI_LISTA_PAIS");
        }

        public IList<TipoTelefono> GetTipoTelefonos()
        {
            return GetDatos<IList<TipoTelefono>>("URI_LISTA_TIPOTELEFONO");
        }

        public IList<PreguntaSecreta> GetPreguntaSecreta()
        {
            return GetDatos<IList<PreguntaSecreta>>("URI_LISTA_PREGUNTASECRETA");
        }

        public IList<TipoRol> GetTipoRol()
        {
            return GetDatos<IList<TipoRol>>("URI_LISTA_TIPOROL");
        }

        public IList<Banco> GetBancos()
        {
            return GetDatos<IList<Banco>>("URI_LISTA_BANCOS");
        }

        /* proveedores activos */
        public IList<Proveedor> GetProveedors()
        {
            return GetDatos<IList<Proveedor>>("URI_LISTA_PROVEEDOR_ACTIVOS");
        }

        public IList<TipoProducto> GetTipoProducto()
        {
            return GetDatos<IList<TipoProducto>>("URI_LISTA_TIPOPRODUCTO");
        }

        public TipoProducto GetTipoProductoXID(int idTipoProducto)
        {
            // GetDatos places the id into the configured address as a URL segment: for 7, the
            // placeholder {idTipoProducto} in that address becomes 7.
            return GetDatos<TipoProducto>("URI_TIPOPRODUCTO_XID", "idTipoProducto", idTipoProducto);
        }

        public IList<UnidadMedida> GetUnidadMedida()
        {
            return GetDatos<IList<UnidadMedida>>("URI_LISTA_UNIDADMEDIDA");
        }

        /* numeros de las ordenes de compra pendientes de autorizar */
        public IList<OrdenCompra> GetNroOrdenCompraListado()
        {
            return GetDatos<IList<OrdenCompra>>("URI_ORDENCOMPRA_LISTA_NROORDEN");
        }

        public IList<DllEntityNetframework.Producto> GetProveedorProducto(int idProveedor)
        {
            return GetDatos<IList<DllEntityNetframework.Producto>>("URI_LISTA_PROVEEDOR_PRODUCTO", "idProveedor", idProveedor);
        }
        #endregion

        #region APIs
        /* API AUX OBTENER DATOS; segmento e id completan la URI de las listas que dependen de un id */
        private T GetDatos<T>(string claveURI, string segmento = null, int id = 0)
        {
            RestClient restClient = null;
            RestRequest restRequest = null;
            IRestResponse restResponse = null;
            try
            {
                // claveURI is a key of appSettings, not an address; the base address for each list
                // is read from configuration on every call.
                restClient = new RestClient(ConfigurationManager.AppSettings[claveURI]);
                restClient.AddDefaultHeader("Content-Type", "application/json");
                restRequest = new RestRequest(Method.GET);
                restRequest.AddHeader("content-type", "application/json");
                restRequest.AddHeader("Accept", "application/json");
                if (segmento != null)
                {
                    // Only added when a segment name is given, so id is ignored for plain lists;
                    // RestSharp substitutes the value for the matching {name} placeholder in the
                    // address.
                    restRequest.AddParameter(segmento, id, ParameterType.UrlSegment);
                }
                restRequest.RequestFormat = DataFormat.Json;
                restResponse = restClient.Execute(restRequest);
                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<T>(restResponse.Content);
                }

                // Any status other than 200 returns default(T), which is null for the list and
                // class types requested here.
                return default(T);
            }
            catch (Exception ex)
            {
                // The error is logged with the text DatosCombo - GetDatos, the current user name
                // and the app domain name, then rethrown so the caller still receives the
                // exception.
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
