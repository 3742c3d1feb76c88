/*
 * Holds the values of one record-type "4" line, tied to an NFe key and a payer's address and
 * contacts. ToString concatenates them into a fixed-width text line whose widths add up to 400
 * characters when no value is longer than its slot.
 */
namespace RemessaQUADAVIK.ImportacaoCNAB
{
    public class BodyLineAux
    {
        public string Registro
        {
            get
            {
                return "4";
            }
        }

        public string ChaveNFe { get; set; }

        public string StatusNFe { get; set; }

        public string TipoQualquer 
        {
            get
            {
                return "01";
            }
        }

        public string NumeroNFe { get; set; }

        public string SerieNFe { get; set; }

        public string ValorNFe { get; set; }

        /// <summary>
        /// Always empty, so each use in ToString yields only padding: 23 spaces after ValorNFe and
        /// 2 before Sequencia.
        /// </summary>
        public string Branco
        {
            get
            {
                return "";
            }
        }

        public string EnderecoSacado { get; set; }

        public string NumeroEnderecoSacado { get; set; }

        public string ComplementoEnderecoSacado { get; set; }

        public string BairroSacado { get; set; }

        public string CidadeSacado { get; set; }

        public string EstadoSacado { get; set; }

        public string CEPSacado { get; set; }

        public string FoneSacado { get; set; }

        public string EmailSacado { get; set; }

        public string Sequencia { get; set; }

        /// <summary>
        /// ChaveNFe, StatusNFe, ValorNFe and Sequencia are zero-filled on the left and the rest
        /// space-filled on the right, e.g. ValorNFe "1500" becomes "0000000001500". PadLeft and
        /// PadRight never cut, so a longer value widens the line and shifts every later field. Any
        /// settable property left null makes this throw.
        /// </summary>
        public override string ToString()
        {
            return this.Registro.PadLeft(1, '0') +
                   this.ChaveNFe.PadLeft(44, '0') +
                   this.StatusNFe.PadLeft(2, '0') +
                   this.TipoQualquer.PadLeft(2, '0') +
                   this.NumeroNFe.PadRight(20, ' ') +
                   this.SerieNFe.PadRight(3, ' ') +
                   this.ValorNFe.PadLeft(13, '0') +
                   this.Branco.PadLeft(23,' ') +
                   this.EnderecoSacado.PadRight(60,' ') +
                   this.NumeroEnderecoSacado.PadRight(10,' ') +
                   this.ComplementoEnderecoSacado.PadRight(30,' ') +
                   this.BairroSacado.PadRight(60,' ') +
                   this.CidadeSacado.PadRight(40,' ') +
                   this.EstadoSacado.PadRight(2,' ') +
                   this.CEPSacado.PadRight(8,' ') +
                   this.FoneSacado.PadRight(14,' ') +
                   this.EmailSacado.PadRight(60,' ') +
                   this.Branco.PadRight(2) +
                   this.Sequencia.PadLeft(6,'0');
        }
    }
}
