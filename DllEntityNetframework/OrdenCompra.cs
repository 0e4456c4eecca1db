/*
 * Shapes purchase orders in several forms: OrdenCompra with full Proveedor and Empleado objects
 * and a list of detail lines, the id-only Min variants, and OrdenCompra_Detalle, which repeats the
 * order id on every line and carries its own state and dates.
 */
using System;
using System.Collections.Generic;

namespace DllEntityNetframework
{
    public class OrdenCompra
    {
        public int IdOrdenCompra { get; set; }
        public string IdOrdenCompraString { get; set; }
        public Proveedor Proveedor { get; set; }
        public Empleado Empleado { get; set; }
        public IList<OrdenCompraDetalle> OrdenCompraDetalles { get; set; }
    }

    public class OrdenCompraDetalle
    {
        /// <summary>
        /// A detail refers to product and unit only by id; BackEndTests builds one with product 1,
        /// unit 1 and quantity 3.
        /// </summary>
        public int IdProducto { get; set; }
        public int IdUnidadMedida { get; set; }
        public int Cantidad { get; set; }
    }

    /* una linea de una orden de compra, como la devuelven los listados */
    public class OrdenCompra_Detalle
    {
        public int IdOrdenCompra { get; set; }
        public int IdDetalleCompra { get; set; }
        public Proveedor Proveedor { get; set; }
        public Producto Producto { get; set; }
        public TipoProducto TipoProducto { get; set; }
        public int Cantidad { get; set; }
        public Empleado Empleado { get; set; }
        public UnidadMedida UnidadMedida { get; set; }
        public Estado Estado { get; set; }
        public DateTime FechaAlta { get; set; }
        /// <summary>
        /// fechaRecepcion is nullable and starts in lower case; Newtonsoft still binds it from
        /// FechaRecepcion because its name matching ignores case.
        /// </summary>
        public DateTime? fechaRecepcion { get; set; }
    }

    public class OrdenCompraMin
    {
        public int IdProveedor { get; set; }
        public int IdEmpleado { get; set; }
    }

    public class OrdenCompraDetalleMin
    {
        public int IdProducto { get; set; }
        public int IdUnidadMedida { get; set; }
        public int Cantidad { get; set; }
    }
}
