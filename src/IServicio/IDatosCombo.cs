using DllEntityNetframework;
using System.Collections.Generic;

namespace MELLALIN.IServicio
{
    /// <summary>
    /// Lookup lists used to fill drop-down controls. None of these methods takes a filter argument.
    /// </summary>
    interface IDatosCombo
    {
        /*obtener el listado de sexo*/
        IList<Sexo> GetSexo();

        /*obtener el listado de  tipo de documento*/
        IList<TipoDocumento> GetTipoDocumento();

        /*obtener el listado de pais*/
        IList<Pais> GetPais();

        /*obtiene el listado de tipo de telefonos*/
        IList<TipoTelefono> GetTipoTelefonos();

        /*obtener el listado de las preguntas secretas*/
        IList<PreguntaSecreta> GetPreguntaSecreta();
    }
}
