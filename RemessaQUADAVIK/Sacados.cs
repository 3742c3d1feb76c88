/*
 * Defines the XML shape of a record read or written under the root element "Sacado". It holds
 * contact fields plus a list of Conta entries. Conta compares by Banc, Agen and Cont.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RemessaQUADAVIK
{
    [XmlRoot("Sacado")]
    public class Sacados
    {
        public string Ind { get; set; }

        public string Nom { get; set; }

        public string End { get; set; }

        public string NroEnd { get; set; }

        public string Bai { get; set; }

        public string Cid { get; set; }

        public string Uf { get; set; }

        public string Cep { get; set; }

        public string Tel { get; set; }

        public string Cel { get; set; }

        public string Mail { get; set; }

        public List<Conta> Contas { get; set; }

        public Sacados()
        {
            // Starting with an empty list keeps Contas non-null for records that have no accounts.
            Contas = new List<Conta>();
        }
    }

    public class Conta : System.IEquatable<Conta>
    {
        public string Banc { get; set; }

        public string Agen { get; set; }

        public string Cont { get; set; }

        public bool Equals(Conta other)
        {
            // Two entries are equal only when all three strings match exactly.
            return (other.Banc == Banc && other.Agen == Agen && other.Cont == Cont);
        }
    }
}
