namespace Solver
{
    /// <summary>
    /// Zentrales Fehlerobjekt der Lösung
    /// </summary>
    public class ErrorBase
    {
        /// <summary>
        /// Error
        /// </summary>
        public string Error { get; set; }
    }
}
