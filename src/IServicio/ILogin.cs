using DllEntityNetframework;

namespace MELLALIN.IServicio
{
    /// <summary>
    /// Login lookup that maps a user name and password to an Empleado.
    /// </summary>
    interface ILogin
    {
        /*obtener datos del login*/
        Empleado ObtenerLogin(string user, string password);
    }
}
