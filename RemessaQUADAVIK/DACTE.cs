/*
 * Holds one record's values in public settable properties, with no logic.
 */
using System;

namespace RemessaQUADAVIK
{
    public class DACTE
    {
        public double faceValue { get; set; }
        /// <summary>
        /// Unset, this stays DateTime.MinValue.
        /// </summary>
        public DateTime dataEmissao { get; set; }
        public string nfe { get; set; }
        public string NomeTransp { get; set; }
        public string FoneTransp { get; set; }
        public string CFOPs { get; set; }
    }
}
