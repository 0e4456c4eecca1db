/*
 * Flattens lists of purchase-order details, employees and suppliers into DataTables, one row per
 * entity. Each method declares its columns first. It then copies scalar properties, plus the id
 * and description of related objects, into a new row, and formats dates as dd/MM/yyyy. Any
 * exception, such as a related object being null, is logged through LogError, and the method
 * returns null instead of a partial table. Callers must therefore check for null.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace MELLALIN.Deal
{
    public class GenerarDataTable
    {
        /// <summary>
        /// Each detail's Proveedor, Producto, TipoProducto, Empleado, UnidadMedida and Estado
        /// references are dereferenced. If any one of them is null on a single detail, the whole
        /// method returns null.
        /// </summary>
        public static DataTable OrdenCompra_Detalle(IList<OrdenCompra_Detalle> listOrdenCompra_Detalles)
        {
            try
            {
                using (DataTable tbl = new DataTable())
                {
                    // Every column is typed string, so ids, quantities and dates all read back as
                    // text. Rows are filled by these column names, so renaming a column means
                    // renaming its assignment below too.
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

                    // A null list throws when enumerated and is handled like any other failure: it
                    // is logged and null is returned. An empty list gives a table with all columns
                    // and no rows.
                    foreach (OrdenCompra_Detalle ordenCompra_Detalle in listOrdenCompra_Detalles)
                    {
                        DataRow row = tbl.NewRow();
                        row["idOrdenCompra"] = ordenCompra_Detalle.IdOrdenCompra;
                        row["idProveedor"] = ordenCompra_Detalle.Proveedor.IdProveedor;
                        row["Proveedor"] = ordenCompra_Detalle.Proveedor.RazonSocial;
                        row["idDetalleCompra"] = ordenCompra_Detalle.IdDetalleCompra;
                        row["idProducto"] = ordenCompra_Detalle.Producto.IdProducto;
                        row["Producto"] = ordenCompra_Detalle.Producto.Descripcion;
                        row["idTipoProducto"] = ordenCompra_Detalle.TipoProducto.IdTipoProducto;
                        row["Tipo"] = ordenCompra_Detalle.TipoProducto.Descripcion;
                        row["Cantidad"] = ordenCompra_Detalle.Cantidad;
                        row["idEmpleado"] = ordenCompra_Detalle.Empleado.IdEmpleado;
                        row["Generado"] = ordenCompra_Detalle.Empleado.Nombre;
                        row["idUnidadMedida"] = ordenCompra_Detalle.UnidadMedida.IdUnidadMedida;
                        row["Medida"] = ordenCompra_Detalle.UnidadMedida.Descripcion;
                        row["idEstado"] = ordenCompra_Detalle.Estado.IdEstado;
                        row["Estado"] = ordenCompra_Detalle.Estado.Descripcion;
                        // Convert.ToDateTime returns DateTime.MinValue for null, so a missing
                        // FechaAlta is still formatted, not left blank. In a custom format the '/'
                        // is replaced by the current culture's date separator.
                        row["fechaAlta"] = Convert.ToDateTime(ordenCompra_Detalle.FechaAlta).ToString("dd/MM/yyyy");
                        // A reception date equal to DateTime.MinValue, which is also what a null
                        // converts to, is stored as null instead of a formatted date.
                        row["fechaRecepcion"] = Convert.ToDateTime(ordenCompra_Detalle.fechaRecepcion) == DateTime.MinValue ? null : Convert.ToDateTime(ordenCompra_Detalle.fechaRecepcion).ToString("dd/MM/yyyy");
                        tbl.Rows.Add(row);
                    }
                    return tbl;
                }
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
             Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                // Unlike the HTTP helpers, which rethrow, this method swallows the failure, so the
                // caller only sees null.
                return null;

            }
            finally
            {
                // Assigning null to the parameter only clears this method's copy of the reference,
                // and the caller's list is unchanged.
                listOrdenCompra_Detalles = null;
            }
        }
        /// <summary>
        /// Employees follow the same pattern. The role columns read two levels deep through
        /// Rol.TipoRol, so an employee with a null Rol or TipoRol makes the method return null.
        /// </summary>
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
                        // Birth and hire dates are always formatted, with no MinValue check like
                        // the one applied to optional dates elsewhere in this class.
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

        /// <summary>
        /// Supplier rows carry three dates. FechaAlta is always formatted, while FechaModificacion
        /// and FechaBaja become null when they convert to DateTime.MinValue.
        /// </summary>
        public static DataTable Proveedor(IList<Proveedor> proveedores)
        {
            try
            {
                using (DataTable tbl = new DataTable())
                {
                    tbl.Columns.Add("idProveedor", typeof(string));
                    // The row assignment below uses the same spelling, razonSolcial, so both must
                    // change together.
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

                    foreach (Proveedor proveedor in proveedores)
                    {
                        DataRow row = tbl.NewRow();
                        row["idProveedor"] = proveedor.IdProveedor;
                        row["razonSolcial"] = proveedor.RazonSocial;
                        row["idTipoDocumento"] = proveedor.TipoDocumento.IdTipoDocumento;
                        row["tipoDoc"] = proveedor.TipoDocumento.Descripcion;
                        row["nroDocumento"] = proveedor.NroDocumento;
                        row["direccion"] = proveedor.Direccion;
                        row["direccionNro"] = proveedor.DirecionNro;
                        row["idEstado"] = proveedor.Estado.IdEstado;
                        row["estado"] = proveedor.Estado.Descripcion;
                        row["fechaAlta"] = Convert.ToDateTime(proveedor.FechaAlta).ToString("dd/MM/yyyy");
                        row["fechaModificacion"] = Convert.ToDateTime(proveedor.FechaModificacion) == DateTime.MinValue ? null : Convert.ToDateTime(proveedor.FechaModificacion).ToString("dd/MM/yyyy");
                        row["fechaBaja"] = Convert.ToDateTime(proveedor.FechaBaja) == DateTime.MinValue ? null : Convert.ToDateTime(proveedor.FechaBaja).ToString("dd/MM/yyyy");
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
                proveedores = null;
            }
        }
    }
}
