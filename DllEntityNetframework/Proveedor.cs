/*
 * Shapes a supplier and its products as exchanged with the back end. Proveedor nests its document
 * type and state, keeps nullable modification and removal dates, and lists phones, mails and
 * banks; Producto points to its supplier and product type by id only.
 */
using System;
using System.Collections.Generic;

namespace DllEntityNetframework
{
    public class Proveedor
    {
        public int IdProveedor { get; set; }
        public string RazonSocial { get; set; }
        public TipoDocumento TipoDocumento { get; set; }
        public string NroDocumento { get; set; }
        public string Direccion { get; set; }
        public string DirecionNro { get; set; }
        public string CodigoPostal { get; set; }
        public Estado Estado { get; set; }
        public DateTime FechaAlta { get; set; }
        public DateTime? FechaModificacion { get; set; }
        public DateTime? FechaBaja { get; set; }
        public IList<Telefono> Telefonos { get; set; }
        public IList<Mail> CorreoElectronico { get; set; }
        public IList<Banco> Bancos { get; set; }
    }

    public class Producto
    {
        public int IdProducto { get; set; }
        public string Descripcion { get; set; }
        public int IdProveedor { get; set; }
        public int IdTipoProducto { get; set; }
    }
}
