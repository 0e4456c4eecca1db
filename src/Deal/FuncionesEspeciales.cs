/*
 * Parses delimited strings into lists of phone, e-mail and bank entities. Each method splits the
 * input on a first separator into records. For phones and banks, each record is split again on a
 * second separator into positional fields. Records that are incomplete, empty or hold the literal
 * text "undefined" are skipped. A parse error in one record ends the whole call: the per-record
 * handler logs it, the outer handler logs it again, and it is rethrown.
 */
using DllEntityNetframework;
using System;
using System.Collections.Generic;
using System.Web;

namespace MELLALIN.Deal
{
    public class FuncionesEspeciales
    {
        /// <summary>
        /// Example: valor "4444-5555:1;1234:2" with separators ';' and ':' gives two Telefono
        /// objects. Their NumeroTelefono values are "4444-5555" and "1234", and their
        /// TipoTelefono.IdTelefono values are 1 and 2.
        /// </summary>
        public static IList<DllEntityNetframework.Telefono> ListTelefonos(string valor, char primerSeparador, char segundoSeparador)
        {
            DllEntityNetframework.Telefono telefono = null;
            List<DllEntityNetframework.Telefono> listatelefonos = null;
            try
            {
                listatelefonos = new List<DllEntityNetframework.Telefono>();
                // A null valor throws here and is caught by the outer handler. An empty valor
                // yields one empty record, which the length check below skips, so the result is an
                // empty list.
                string[] textos = valor.Split(primerSeparador);
                for (int i = 0; i < textos.Length; i++)
                {
                    string[] datos = null;
                    try
                    {
                        datos = textos[i].Split(segundoSeparador);
                        // A record needs at least two fields, and the first two must be neither
                        // empty nor "undefined". Any fields after the second are ignored.
                        if (datos.Length > 1 && datos[0] != "undefined" && datos[1] != "undefined" && datos[0] != string.Empty && datos[1] != string.Empty)
                        {
                            // int.Parse throws on a non-numeric second field such as "abc", which
                            // ends the whole parse instead of skipping the record.
                            telefono = new DllEntityNetframework.Telefono()
                            {
                                NumeroTelefono = datos[0],
                                TipoTelefono = new TipoTelefono()
                                {
                                    IdTelefono = int.Parse(datos[1])
                                }
                            };
                            listatelefonos.Add(telefono);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                        throw;
                    }
                    finally
                    {
                        datos = null;
                    }
                }

                return listatelefonos;

            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                // Clearing the locals here does not affect the value already being returned, so
                // the caller keeps the list.
                telefono = null;
                listatelefonos = null;
            }


        }

        public static List<DllEntityNetframework.Mail> ListMail(string valor, char separador)
        {
            List<DllEntityNetframework.Mail> listamails = null;
            DllEntityNetframework.Mail mail = null;
            try
            {
                string[] textos = valor.Split(separador);
                listamails = new List<DllEntityNetframework.Mail>();
                for (int i = 0; i < textos.Length; i++)
                {
                    try
                    {
                        // Only the literal "undefined" and empty pieces are dropped, and the
                        // address text is not checked in any other way.
                        if (textos[i] != "undefined")
                            if (textos[i] != string.Empty)
                            {
                                mail = new DllEntityNetframework.Mail()
                                {
                                    CorreoElectronico = textos[i]
                                };
                                listamails.Add(mail);
                            }
                    }
                    catch (Exception ex)
                    {
                        LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                       Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                        throw;
                    }

                }

                return listamails;
            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                      Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                listamails = null;
                mail = null;
            }
        }

        /// <summary>
        /// Fields are read by position: RazonSocial, Cbu, Alias, then the numeric IdBanco. For
        /// example, "Nombre|123|mi.alias|7" with '|' as the second separator yields IdBanco 7.
        /// </summary>
        public static IList<Banco> ListBanco(string valor, char primerSeparador, char segundoSeparador)
        {
            Banco banco = null;
            List<Banco> bancos = null;
            try
            {
                bancos = new List<Banco>();
                string[] textos = valor.Split(primerSeparador);
                for (int i = 0; i < textos.Length; i++)
                {
                    string[] datos = null;
                    try
                    {
                        datos = textos[i].Split(segundoSeparador);
                        // All four fields must be present and not "undefined", but only the fourth
                        // is checked for empty. A record with an empty RazonSocial, Cbu or Alias
                        // is still kept.
                        if (datos.Length > 3 && datos[0] != "undefined" && datos[1] != "undefined" &&
                            datos[2] != "undefined" && datos[3] != "undefined" && datos[3] != string.Empty)
                        {
                            // A non-numeric fourth field makes int.Parse throw, which ends the
                            // whole list.
                            banco = new Banco()
                            {
                                RazonSocial = datos[0],
                                Cbu = datos[1],
                                Alias = datos[2],
                                IdBanco = int.Parse(datos[3])
                            };

                            bancos.Add(banco);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                        throw;
                    }
                    finally
                    {
                        datos = null;
                    }
                }

                return bancos;

            }
            catch (Exception ex)
            {
                LogError.CapturarException(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name,
                        Environment.UserName, AppDomain.CurrentDomain.FriendlyName);
                throw;
            }
            finally
            {
                banco = null;
                bancos = null;
            }


        }




    }
}
