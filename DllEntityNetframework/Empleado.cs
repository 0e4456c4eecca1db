/*
 * Shapes an employee record and its login as sent to and returned by the back end, with no logic.
 * Empleado nests catalog objects for document type, sex, state and role, lists of phones and
 * mails, and one Login.
 */
using System;
using System.Collections.Generic;

namespace DllEntityNetframework
{
    public class Login
    {
        public string Userlogin { get; set; }
        public string Password { get; set; }
        public int IdEstado { get; set; }
        public int IdPregunta { get; set; }
        public string RespuestaPregunta { get; set; }
    }

    public class Empleado
    {
        public int IdEmpleado { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public TipoDocumento TipoDocumento { get; set; }
        public string NroDocumento { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public string Direccion { get; set; }
        public string NroDireccion { get; set; }
        public string CodigoPostal { get; set; }
        /// <summary>
        /// The country is held both as IdPais and as a Pais object; the tests fill only IdPais when
        /// creating an employee.
        /// </summary>
        public int IdPais { get; set; }
        public Pais Pais { get; set; }
        public Sexo Sexo { get; set; }
        public Estado Estado { get; set; }
        public Rol Rol { get; set; }
        public DateTime FechaAlta { get; set; }
        public IList<Telefono> Telefonos { get; set; }
        public IList<Mail> CorreoElectronico { get; set; }
        public Login Login { get; set; }
    }
}
