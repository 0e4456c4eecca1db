/*
 * Sends error records to a logging endpoint. The two static CapturarException overloads each build
 * an ErrorLog, one from an Exception and one from a plain message. They pass it to the private
 * GuardarLog, which posts it as JSON to the URILog app setting. Any failure while building or
 * sending the record is rethrown to the caller.
 */
using DllNetframeworkLog;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Configuration;
using System.Net;
using System.Web;

namespace MELLALIN.Deal
{
    public class LogError
    {
        /// <summary>
        /// The response from Execute is not inspected, so a non-200 reply from the log service is
        /// not reported back.
        /// </summary>
        private void GuardarLog(ErrorLog errorLog)
        {
            IRestClient client = new RestClient(ConfigurationManager.AppSettings["URILog"]);
            client.AddDefaultHeader("Content-Type", "application/json");
            var request = new RestRequest(Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("application/json; charset=utf-8", JsonConvert.SerializeObject(errorLog), ParameterType.RequestBody);
            client.Execute(request);
        }
        public static void CapturarException(Exception ex, string metodo, string usuario, string program)
        {
            LogError logError = null;
            ErrorLog errorLog = null;
            try
            {
                logError = new LogError();

                // Thread carries the stack trace, and Exception carries the full ToString text
                // with type, message and stack trace. Level is the fixed string "1" in both
                // overloads.
                errorLog = new ErrorLog()
                {
                    Message = ex.Message,
                    Level = "1",
                    Thread = ex.StackTrace.ToString(),
                    User = usuario,
                    Exception = ex.ToString(),
                    Logger = metodo,
                    Program = program

                };
                logError.GuardarLog(errorLog);
                return;
            }
            catch (Exception)
            {

                // Callers invoke CapturarException from their own catch blocks, so an exception
                // rethrown here replaces the one they were handling.
                throw;
            }
            finally
            {
                errorLog = null;
                logError = null;
            }
        }
        public static void CapturarException(string error, string metodo, string usuario, string program)
        {
            LogError logError = null;
            ErrorLog errorLog = null;
            try
            {
                logError = new LogError();
                // Backslashes are removed from the message, so a response body containing \"
                // sequences is logged with plain quotes. Thread and Exception are sent as empty
                // strings.
                errorLog = new ErrorLog()
                {
                    Message = error.Replace("\\", ""),
                    Level = "1",
                    Thread = "",
                    User = usuario,
                    Exception = "",
                    Logger = metodo,
                    Program = program

                };
                logError.GuardarLog(errorLog);
                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                errorLog = null;
                logError = null;
            }
        }

    }
}
