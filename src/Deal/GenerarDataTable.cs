using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace MELLALIN.Deal
{
    public class GenerarDataTable
    {
        public static DataTable OrdenCompra_Detalle(IList<OrdenCompra_Detalle> listOrdenCompra_Detalles)
        {
            try
            {
                using (DataTable tbl = new DataTable())
                {
                    tbl.Columns.Add("idOrdenCompra", typeof(string));
                    tbl.Columns.Add("idProveedor", typeof(string));
                    tbl.Columns.Add("Proveedor", typeof(string));
                    tbl.Columns.Add("idDetalleCompra", typeof(string));
                    tbl.Columns.Add("idProducto", typeof(string));
                    tbl.Columns.Add("Producto", typeof(string));
                    tbl.Columns.Add("idTipoProducto", typeof(string));
                    tbl.Columns.Add("Tipo", typeof(string));
                    tbl.Columns.Add("Cantidad", typeof(string));
                    tbl.Columns.Add("idEmpleado", typeof(string));
                    tbl.Columns.Add("Generado", typeof(string));
                    tbl.Columns.Add("idUnidadMedida", typeof(string));
                    tbl.Columns.Add("Medida", typeof(string));
                    tbl.Columns.Add("idEstado", typeof(string));
                    tbl.Columns.Add("Estado", typeof(string));
                    tbl.Columns.Add("fechaAlta", typeof(string));
                    tbl.Columns.Add("fechaRecepcion", typeof(string));

                    foreach (OrdenCompra_Detalle ordenCompra_ in listOrdenCompra_Detalles)
                    {
                        DataRow row = tbl.NewRow();
                        row["idOrdenCompra"] = ordenCompra_.IdOrdenCompra;
                        row["idProveedor"] = ordenCompra_.Proveedor.IdProveedor;
                        row["Proveedor"] = ordenCompra_.Proveedor.RazonSocial;
                        row["idDetalleCompra"] = ordenCompra_.IdDetalleCompra;
                        row["idProducto"] = ordenCompra_.Producto.IdProducto;
                        row["Producto"] = ordenCompra_.Producto.Descripcion;
                        row["idTipoProducto"] = ordenCompra_.TipoProducto.IdTipoProducto;
                        row["Tipo"] = ordenCompra_.TipoProducto.Descripcion;
                        row["Cantidad"] = ordenCompra_.Cantidad;
                        row["idEmpleado"] = ordenCompra_.Empleado.IdEmpleado;
                        row["Generado"] = ordenCompra_.Empleado.Nombre;
                        row["idUnidadMedida"] = ordenCompra_.UnidadMedida.IdUnidadMedida;
                        row["Medida"] = ordenCompra_.UnidadMedida.Descripcion;
                        row["idEstado"] = ordenCompra_.Estado.IdEstado;
                        row["Estado"] = ordenCompra_.Estado.Descripcion;
                        row["fechaAlta"] = Convert.ToDateTime(ordenCompra_.FechaAlta).ToString("dd/MM/yyyy");
                        row["fechaRecepcion"] = Convert.ToDateTime(ordenCompra_.fechaRecepcion) == DateTime.MinValue ? null : Convert.ToDateTime(ordenCompra_.fechaRecepcion).ToString("dd/MM/yyyy");
                        tbl.Rows.Add(row);
                    }
                    return tbl;
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
             Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                return null;

            }
            finally
            {
                listOrdenCompra_Detalles = null;
            }
        }
        public static DataTable Empleados(IList<Empleado> empleados)
        {
            try
            {
                using (DataTable tbl = new DataTable())
                {
                    tbl.Columns.Add("IdEmpleado", typeof(string));
                    tbl.Columns.Add("nombre", typeof(string));
                    tbl.Columns.Add("apellido", typeof(string));
                    tbl.Columns.Add("idTipoDocumento", typeof(string));
                    tbl.Columns.Add("tipDocDescrip", typeof(string));
                    tbl.Columns.Add("nroDocumento", typeof(string));
                    tbl.Columns.Add("idSexo", typeof(string));
                    tbl.Columns.Add("sexoDescrip", typeof(string));
                    tbl.Columns.Add("fechaNacimiento", typeof(string));
                    tbl.Columns.Add("direccion", typeof(string));
                    tbl.Columns.Add("direccionNro", typeof(string));
                    tbl.Columns.Add("codigoPostal", typeof(string));
                    tbl.Columns.Add("idPais", typeof(string));
                    tbl.Columns.Add("paisDescrip", typeof(string));
                    tbl.Columns.Add("idEstado", typeof(string));
                    tbl.Columns.Add("estadoDescrip", typeof(string));
                    tbl.Columns.Add("idTipoRol", typeof(string));
                    tbl.Columns.Add("rolDescrip", typeof(string));
                    tbl.Columns.Add("fechaAlta", typeof(string));

                    foreach (Empleado empleado in empleados)
                    {
                        DataRow row = tbl.NewRow();
                        row["IdEmpleado"] = empleado.IdEmpleado;
                        row["nombre"] = empleado.Nombre;
                        row["apellido"] = empleado.Apellido;
                        row["idTipoDocumento"] = empleado.TipoDocumento.IdTipoDocumento;
                        row["tipDocDescrip"] = empleado.TipoDocumento.Descripcion;
                        row["nroDocumento"] = empleado.NroDocumento;
                        row["idSexo"] = empleado.Sexo.IdSexo;
                        row["sexoDescrip"] = empleado.Sexo.Descripcion;
                        row["fechaNacimiento"] = Convert.ToDateTime(empleado.FechaNacimiento).ToString("dd/MM/yyyy");
                        row["direccion"] = empleado.Direccion;
                        row["direccionNro"] = empleado.NroDireccion;
                        row["codigoPostal"] = empleado.CodigoPostal;
                        row["idPais"] = empleado.Pais.IdPais;
                        row["paisDescrip"] = empleado.Pais.Descripcion;
                        row["idEstado"] = empleado.Estado.IdEstado;
                        row["estadoDescrip"] = empleado.Estado.Descripcion;
                        row["idTipoRol"] = empleado.Rol.TipoRol.IdTipoRol;
                        row["rolDescrip"] = empleado.Rol.TipoRol.Descripcion;
                        row["fechaAlta"] = Convert.ToDateTime(empleado.FechaAlta).ToString("dd/MM/yyyy");
                        tbl.Rows.Add(row);
                    }

                    return tbl;
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                 Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                return null;
            }
            finally
            {
                empleados = null;
            }
        }

        public static DataTable Proveedor(IList<Proveedor> empleados)
        {
            try
            {
                using (DataTable tbl = new DataTable())
                {
                    tbl.Columns.Add("idProveedor", typeof(string));
                    tbl.Columns.Add("razonSolcial", typeof(string));
                    tbl.Columns.Add("idTipoDocumento", typeof(string));
                    tbl.Columns.Add("tipoDoc", typeof(string));
                    tbl.Columns.Add("nroDocumento", typeof(string));
                    tbl.Columns.Add("direccion", typeof(string));
                    tbl.Columns.Add("direccionNro", typeof(string));
                    tbl.Columns.Add("idEstado", typeof(string));
                    tbl.Columns.Add("estado", typeof(string));
                    tbl.Columns.Add("fechaAlta", typeof(string));
                    tbl.Columns.Add("fechaModificacion", typeof(string));
                    tbl.Columns.Add("fechaBaja", typeof(string));

                    foreach (Proveedor empleado in empleados)
                    {
                        DataRow row = tbl.NewRow();
                        row["idProveedor"] = empleado.IdProveedor;
                        row["razonSolcial"] = empleado.RazonSocial;
                        row["idTipoDocumento"] = empleado.TipoDocumento.IdTipoDocumento;
                        row["tipoDoc"] = empleado.TipoDocumento.Descripcion;
                        row["nroDocumento"] = empleado.NroDocumento;
                        row["direccion"] = empleado.Direccion;
                        row["direccionNro"] = empleado.DirecionNro;
                        row["idEstado"] = empleado.Estado.IdEstado;
                        row["estado"] = empleado.Estado.Descripcion;
                        row["fechaAlta"] = Convert.ToDateTime(empleado.FechaAlta).ToString("dd/MM/yyyy");
                        row["fechaModificacion"] = Convert.ToDateTime(empleado.FechaModificacion) == DateTime.MinValue ? null : Convert.ToDateTime(empleado.FechaModificacion).ToString("dd/MM/yyyy");
                        row["fechaBaja"] = Convert.ToDateTime(empleado.FechaBaja) == DateTime.MinValue ? null : Convert.ToDateTime(empleado.FechaBaja).ToString("dd/MM/yyyy");
                        tbl.Rows.Add(row);

                    }

                    return tbl;
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                 Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                return null;
            }
            finally
            {
                empleados = null;
            }
        }
    }
}
