/*
 * Carries one error record as text fields: message, level, thread, user, exception, logger and
 * program name.
 */
namespace DllNetframeworkLog
{
    public class ErrorLog
    {
        public string Message { get; set; }
        public string Level { get; set; }
        public string Thread { get; set; }
        public string User { get; set; }
        public string Exception { get; set; }
        public string Logger { get; set; }
        public string Program { get; set; }
    }
}
