/*
 * Reads and changes employees through the back end: two listing calls and a removal call each
 * prepare a RestRequest with its HTTP method and parameters and pass it, with an appSettings key,
 * to GetEmpleados. GetEmpleados reads the base address for that key, adds JSON headers, sends the
 * request and deserializes a 200 body into a list of employees; exceptions are logged and
 * rethrown.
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
    public class Empleados : IEmpleados
    {
        /* op 1 = empleados activos, op 2 = empleados no activos */
        public IList<Empleado> ListadoEmpleadosActivos(int op)
        {
            string claveURI = string.Empty;
            // Any op other than 1 or 2 leaves claveURI empty, so the address is looked up under an
            // empty key.
            if (op == 1)
            {
                claveURI = "URI_LISTA_EMPLEADOS_ACTIVOS";
            }
            else if (op == 2)
            {
                claveURI = "URI_LISTA_EMPLEADOS_NOACTIVOS";
            }
            return GetEmpleados(claveURI, new RestRequest(Method.GET));
        }

        /* cada filtro se aplica cuando viene informado (texto no vacio, id mayor a 0) */
        public IList<Empleado> ListadoEmpleadosFiltros(string nombre, string apellido, int idSexo, int idEstado,
            int idPais, int idTipoRol, int idTipoDocumento, string nroDocumento)
        {
            RestRequest peticion = new RestRequest(Method.GET);
            // Callers pass 0 or an empty string for filters they do not use; each filter is still
            // added to the query string whatever its value.
            peticion.AddParameter("nombre", nombre, ParameterType.QueryString);
            peticion.AddParameter("apellido", apellido, ParameterType.QueryString);
            peticion.AddParameter("idSexo", idSexo, ParameterType.QueryString);
            peticion.AddParameter("idEstado", idEstado, ParameterType.QueryString);
            peticion.AddParameter("idPais", idPais, ParameterType.QueryString);
            peticion.AddParameter("idTipoRol", idTipoRol, ParameterType.QueryString);
            peticion.AddParameter("idTipoDocumento", idTipoDocumento, ParameterType.QueryString);
            peticion.AddParameter("nroDocumento", nroDocumento, ParameterType.QueryString);
            return GetEmpleados("URI_EMPLEADOS_FILTRO", peticion);
        }

        /* da de baja al empleado y devuelve el listado de empleados activos */
        public IList<Empleado> BajaEmpleado(int idEmpleado)
        {
            RestRequest peticion = new RestRequest(Method.PUT);
            // The id travels as a URL segment of the configured address, and the PUT goes through
            // GetEmpleados like the GETs, so its answer is read as a JSON list of employees.
            peticion.AddParameter("idEmpleado", idEmpleado, ParameterType.UrlSegment);
            return GetEmpleados("URI_EMPLEADO_BAJA", peticion);
        }

        private IList<Empleado> GetEmpleados(string claveURI, RestRequest peticion)
        {
            IList<Empleado> VO_Empleado = null;
            RestClient cliente = null;
            IRestResponse respuesta = null;
            try
            {
                // Starting with an empty list is what makes a non-200 answer return an empty list
                // instead of null.
                VO_Empleado = new List<Empleado>();
                cliente = new RestClient(ConfigurationManager.AppSettings[claveURI]);
                cliente.AddDefaultHeader("Content-Type", "application/json");
                peticion.AddHeader("content-type", "application/json");
                peticion.AddHeader("Accept", "application/json");
                peticion.RequestFormat = DataFormat.Json;
                respuesta = cliente.Execute(peticion);
                if (respuesta.StatusCode == HttpStatusCode.OK)
                {
                    VO_Empleado = JsonConvert.DeserializeObject<IList<Empleado>>(respuesta.Content);
                }
                return VO_Empleado;
            }
            catch (Exception ex)
            {
                // Logged as Empleados - GetEmpleados, so the log does not show which public method
                // made the call.
                LogError.CapturarException(ex, MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + MethodBase.GetCurrentMethod().Name, Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                VO_Empleado = null;
                cliente = null;
                peticion = null;
                respuesta = null;
            }
        }
    }
}
