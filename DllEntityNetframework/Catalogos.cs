/*
 * Plain data shapes for the lookup lists and small records used by the Deal classes and tests,
 * with no behavior of their own. Most catalog types pair an integer id with a Descripcion; Rol
 * only wraps a TipoRol, Telefono and Mail hold contact data, and EstadoOperacion and EstadoProceso
 * report how an operation ended. DatosCombo fills the catalogs by deserializing JSON into them
 * with Newtonsoft, which matches properties by name.
 */
namespace DllEntityNetframework
{
    public class Sexo
    {
        public int IdSexo { get; set; }
        public string Descripcion { get; set; }
    }

    public class TipoDocumento
    {
        public int IdTipoDocumento { get; set; }
        public string Descripcion { get; set; }
    }

    public class Pais
    {
        public int IdPais { get; set; }
        public string Descripcion { get; set; }
    }

    public class TipoTelefono
    {
        /// <summary>
        /// The id of a phone type is named IdTelefono, not IdTipoTelefono, so the JSON for this
        /// type must use that name.
        /// </summary>
        public int IdTelefono { get; set; }
        public string Descripcion { get; set; }
    }

    public class PreguntaSecreta
    {
        public int IdPreguntaSecreta { get; set; }
        public string Descripcion { get; set; }
    }

    public class TipoRol
    {
        public int IdTipoRol { get; set; }
        public string Descripcion { get; set; }
    }

    public class Rol
    {
        public TipoRol TipoRol { get; set; }
    }

    public class Estado
    {
        public int IdEstado { get; set; }
        public string Descripcion { get; set; }
    }

    public class TipoProducto
    {
        public int IdTipoProducto { get; set; }
        public string Descripcion { get; set; }
    }

    public class UnidadMedida
    {
        public int IdUnidadMedida { get; set; }
        public string Descripcion { get; set; }
    }

    public class Banco
    {
        public int IdBanco { get; set; }
        public string RazonSocial { get; set; }
        public string Cbu { get; set; }
        public string Alias { get; set; }
    }

    public class Telefono
    {
        public string NumeroTelefono { get; set; }
        public TipoTelefono TipoTelefono { get; set; }
    }

    public class Mail
    {
        public string CorreoElectronico { get; set; }
    }

    public class EstadoOperacion
    {
        public bool Estado { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// In the tests CodEstadoOperacion is 200 when an add is accepted and 0 for a duplicate,
        /// and after adding a purchase order CodOperacion holds the new order number.
        /// </summary>
        public int CodEstadoOperacion { get; set; }
        public int CodOperacion { get; set; }
    }

    public class EstadoProceso
    {
        public bool Estado { get; set; }
        public string Descripcion { get; set; }
    }
}
