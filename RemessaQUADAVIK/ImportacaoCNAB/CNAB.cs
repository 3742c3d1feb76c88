/*
 * Builds a fixed-width bank remittance text made of a header record, one detail record per title
 * (each optionally followed by an auxiliary record), and a trailer record. CNAB collects a Header
 * through SetHeader, any number of BodyLine records through SetBodyLine, and a Footer through
 * SetFooter. Its ToString then renders each record by padding every field to a set width, and
 * joins the records with Environment.NewLine. Header, BodyLine and Footer each render 400
 * characters when no value is longer than its field. The caller supplies every record's sequence
 * number except the header's, which is fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RemessaQUADAVIK.ImportacaoCNAB
{
    /// <summary>
    /// Detail record with type marker "1". Getter-only fields return constants, mostly empty, so
    /// they render as runs of zeros or spaces. Settable fields carry the data for one title and
    /// must all be assigned before ToString runs, because padding a null value throws
    /// NullReferenceException.
    /// </summary>
    public class BodyLine
    {
        public string Registro { get { return "1"; } }
        public string AgenciaDebito { get { return ""; } }
        public string DigitoAgenciaDebito { get { return ""; } }
        public string RazaoContaCorrente { get { return ""; } }
        public string ContaCorrent { get { return ""; } }
        public string DigitoContaCorrente { get { return ""; } }
        public string EmpresaBeneficiariaBanco { get { return ""; } }
        public string ControleParticipante { get; set; }
        public string BancoDebito { get { return ""; } }
        public string Multa { get { return ""; } }
        public string PercentualMulta { get { return ""; } }
        public string TituloBanco { get { return ""; } }
        public string DigitoConferenciaBancario { get { return ""; } }
        public string DescontoBonificacao { get { return ""; } }
        public string EmissaoPapelataCobranca { get { return ""; } }
        public string BoletoDebitoAutomatico { get { return ""; } }
        public string OperacaoBanco { get { return ""; } }
        public string RateioCredito { get { return ""; } }
        public string EnderecamentoDebitoAutomatico { get { return ""; } }
        public string Branco { get { return ""; } }
        public string Ocorrencia { get; set; }
        public string Documento { get; set; }
        public string DataVencimentoTitulo { get; set; }
        public string ValorTitulo { get; set; }
        public string BancoCobranca { get { return ""; } }
        public string AgenciaDepositaria { get { return ""; } }
        public string EspecieTitulo { get; set; }
        public string Identificacao { get { return "N"; } }
        public string DataEmissaoTitulo { get; set; }
        public string PrimeiraInstrucao { get { return ""; } }
        public string SegundaInstrucao { get { return ""; } }
        public string ValorCobradoDiaAtraso { get { return ""; } }
        public string DataLimiteDesconto { get { return ""; } }
        public string ValorDesconto { get; set; }
        public string ValorIOF { get { return ""; } }
        public string ValorAbatimento { get { return ""; } }
        public string TipoInscricaoPagador { get; set; }
        public string InscricaoPagador { get; set; }
        public string NomePagador { get; set; }
        public string EnderecoCompleto { get; set; }
        public string PrimeiraMensagem { get { return ""; } }
        public string CEP { get; set; }
        public string SufixoCEP { get; set; }
        public string SegundaMensagem { get { return ""; } }
        public string Sequencia { get; set; }

        /// <summary>
        /// When set, its text is written on its own line right after this record. SetBodyLine
        /// leaves it null when the title has no NFe key.
        /// </summary>
        public BodyLineAux Auxiliar { get; set; }

        /// <summary>
        /// Fields are emitted in a fixed order whose widths add up to 400. Numeric fields are
        /// left-padded with '0' and text fields right-padded with ' '. For example, ValorTitulo
        /// "12345" becomes "0000000012345" (13 characters). Padding never truncates, so a 14-digit
        /// value would shift every later field and make the record 401 characters long.
        /// </summary>
        public override string ToString()
        {
            return $"{Registro.PadLeft(1, '0')}" +
                    $"{AgenciaDebito.PadLeft(5, '0')}" +
                    $"{DigitoAgenciaDebito.PadRight(1, ' ')}" +
                    $"{RazaoContaCorrente.PadLeft(5, '0')}" +
                    $"{ContaCorrent.PadLeft(7, '0')}" +
                    $"{DigitoContaCorrente.PadRight(1, ' ')}" +
                    $"{EmpresaBeneficiariaBanco.PadRight(17, ' ')}" +
                    $"{ControleParticipante.PadRight(25, ' ')}" +
                    $"{BancoDebito.PadLeft(3, '0')}" +
                    $"{Multa.PadLeft(1, '0')}" +
                    $"{PercentualMulta.PadLeft(4, '0')}" +
                    $"{TituloBanco.PadLeft(11, '0')}" +
                    $"{DigitoConferenciaBancario.PadRight(1, ' ')}" +
                    $"{DescontoBonificacao.PadLeft(10, '0')}" +
                    $"{EmissaoPapelataCobranca.PadRight(1, ' ')}" +
                    $"{BoletoDebitoAutomatico.PadRight(1, ' ')}" +
                    $"{OperacaoBanco.PadRight(10, ' ')}" +
                    $"{RateioCredito.PadRight(1, ' ')}" +
                    $"{EnderecamentoDebitoAutomatico.PadLeft(1, '0')}" +
                    $"{Branco.PadRight(2, ' ')}" +
                    $"{Ocorrencia.PadLeft(2, '0')}" +
                    $"{Documento.PadRight(10, ' ')}" +
                    $"{DataVencimentoTitulo.PadLeft(6, '0')}" +
                    $"{ValorTitulo.PadLeft(13, '0')}" +
                    $"{BancoCobranca.PadLeft(3, '0')}" +
                    $"{AgenciaDepositaria.PadLeft(5, '0')}" +
                    $"{EspecieTitulo.PadLeft(2, '0')}" +
                    $"{Identificacao.PadRight(1, ' ')}" +
                    $"{DataEmissaoTitulo.PadLeft(6, '0')}" +
                    $"{PrimeiraInstrucao.PadLeft(2, '0')}" +
                    $"{SegundaInstrucao.PadLeft(2, '0')}" +
                    $"{ValorCobradoDiaAtraso.PadLeft(13, '0')}" +
                    $"{DataLimiteDesconto.PadLeft(6, '0')}" +
                    $"{ValorDesconto.PadLeft(13, '0')}" +
                    $"{ValorIOF.PadLeft(13, '0')}" +
                    $"{ValorAbatimento.PadLeft(13, '0')}" +
                    $"{TipoInscricaoPagador.PadLeft(2, '0')}" +
                    $"{InscricaoPagador.PadLeft(14, '0')}" +
                    $"{NomePagador.PadRight(40, ' ')}" +
                    $"{EnderecoCompleto.PadRight(40, ' ')}" +
                    $"{PrimeiraMensagem.PadRight(12, ' ')}" +
                    $"{CEP.PadLeft(5, '0')}" +
                    $"{SufixoCEP.PadLeft(3, '0')}" +
                    $"{SegundaMensagem.PadRight(60, ' ')}" +
                    $"{Sequencia.PadLeft(6, '0')}" + 
                    $"{(Auxiliar == null ? "" : (Environment.NewLine + Auxiliar.ToString()))}";
        }
    }

    /// <summary>
    /// Trailer record: marker "9", then 393 blanks, then a six-digit sequence, for 400 characters
    /// in total.
    /// </summary>
    public class Footer
    {
        public string Registro { get { return "9"; } }
        public string Branco { get { return ""; } }
        /// <summary>
        /// SetFooter stores whatever string it receives here. CNAB does not work this number out
        /// from the body records, so the caller has to supply it.
        /// </summary>
        public string Sequencia { get; set; }

        public override string ToString()
        {
            return $"{Registro.PadLeft(1, '0')}" +
                    $"{Branco.PadRight(393, ' ')}" +
                    $"{Sequencia.PadLeft(6, '0')}";
        }
    }

    /// <summary>
    /// Header record with marker "0". Only the recording date varies; every other field is a
    /// constant, and the field widths add up to 400.
    /// </summary>
    public class Header
    {
        public string Registro { get { return "0"; } }
        public string ArquivoRemessa { get { return "1"; } }
        public string Remessa { get { return "REMESSA"; } }
        public string CodigoServico { get { return "01"; } }
        public string LiteralServico { get { return "COBRANCA"; } }
        public string CodigoEmpresa { get { return ""; } }
        public string NomeEmpresa { get { return "BRADESCO"; } }
        public string BradescoCamaraCompensacao { get { return "237"; } }
        public string NomeBanco { get { return "BRADESCO"; } }
        /// <summary>
        /// Rendered left-padded with '0' to six characters. A null value throws in ToString.
        /// </summary>
        public string DataGravacaoArquivo { get; set; }
        public string Branco { get { return ""; } }
        public string Sistema { get { return "01"; } }
        public string SequencialRemessa { get { return ""; } }
        /// <summary>
        /// Fixed at "000001". The numbers passed to SetBodyLine and SetFooter are independent of
        /// it, and nothing checks that they continue from it.
        /// </summary>
        public string Sequencia { get { return "000001"; } }

        public override string ToString()
        {
            // Branco is written twice, padded to 8 and then to 277 spaces, as filler on either
            // side of the Sistema and SequencialRemessa fields.
            return $"{Registro.PadLeft(1, '0')}" +
                    $"{ArquivoRemessa.PadLeft(1, '0')}" +
                    $"{Remessa.PadRight(7, ' ')}" +
                    $"{CodigoServico.PadLeft(2, '0')}" +
                    $"{LiteralServico.PadRight(15, ' ')}" +
                    $"{CodigoEmpresa.PadLeft(20, '0')}" +
                    $"{NomeEmpresa.PadRight(30, ' ')}" +
                    $"{BradescoCamaraCompensacao.PadLeft(3, '0')}" +
                    $"{NomeBanco.PadRight(15, ' ')}" +
                    $"{DataGravacaoArquivo.PadLeft(6, '0')}" +
                    $"{Branco.PadRight(8, ' ')}" +
                    $"{Sistema.PadRight(2, ' ')}" +
                    $"{SequencialRemessa.PadLeft(7, '0')}" +
                    $"{Branco.PadRight(277, ' ')}" +
                    $"{Sequencia.PadLeft(6, '0')}";
        }
    }

    /// <summary>
    /// Accumulates records and renders the whole file. Each SetHeader or SetFooter call replaces
    /// the earlier header or footer, while body lines are appended in call order.
    /// </summary>
    public class CNAB
    {
        private Header _header { get; set; }
        private Footer _footer { get; set; }
        /// <summary>
        /// Holds the body records in insertion order. The list is never cleared, so reusing an
        /// instance appends to its earlier content.
        /// </summary>
        private List<BodyLine> _body = new List<BodyLine>();

        public void SetHeader(string dataGravacaoArquivo)
        {
            _header = new Header
            {
                DataGravacaoArquivo = dataGravacaoArquivo
            };
        }

        /// <summary>
        /// Only some of the parameters reach the detail record. The address, contact and NFe
        /// parameters are used only when chaveNFe is non-empty. The detail record gets sequencia
        /// and the auxiliary record gets sequencia + 1, so after a line with an NFe key the caller
        /// must advance by two: for example, 2 and 3, then 4 for the next line.
        /// </summary>
        public void SetBodyLine(string cEP, string sufixoCEP, string controleParticipante, string dataEmissaoTitulo, string dataVencimentoTitulo, string documento, string enderecoCompleto, string especieTitulo, string tipoInscricaoPagador, string inscricaoPagador, string nomePagador, string ocorrencia, int sequencia, string valorDesconto, string valorTitulo, string enderecoSacado, string numeroEnderecoSacado, string complementoEnderecoSacado, string bairroSacado, string cidadeSacado, string estadoSacado, string emailSacado, string foneSacado, string numeroNFe, string serieNFe, string chaveNFe)
        {
            var bodyLine = new BodyLine
            {
                CEP = cEP,
                ControleParticipante = controleParticipante,
                DataEmissaoTitulo = dataEmissaoTitulo,
                DataVencimentoTitulo = dataVencimentoTitulo,
                Documento = documento,
                EnderecoCompleto = enderecoCompleto,
                EspecieTitulo = especieTitulo,
                InscricaoPagador = inscricaoPagador,
                NomePagador = nomePagador,
                Ocorrencia = ocorrencia,
                Sequencia = Convert.ToString(sequencia),
                SufixoCEP = sufixoCEP,
                TipoInscricaoPagador = tipoInscricaoPagador,
                ValorDesconto = valorDesconto,
                ValorTitulo = valorTitulo
            };

            // A null or empty key means the title gets no auxiliary record, and the address,
            // contact and NFe arguments are ignored.
            if (!String.IsNullOrEmpty(chaveNFe))
            {
                // The auxiliary record's CEP joins both CEP parts, so "01310" + "100" gives
                // "01310100". Its NFe value reuses valorTitulo, and its status is always "01".
                bodyLine.Auxiliar = new BodyLineAux
                {
                    EnderecoSacado = enderecoSacado,
                    NumeroEnderecoSacado = numeroEnderecoSacado,
                    ComplementoEnderecoSacado = complementoEnderecoSacado,
                    BairroSacado = bairroSacado,
                    CidadeSacado = cidadeSacado,
                    EstadoSacado = estadoSacado,
                    CEPSacado = cEP + sufixoCEP,
                    EmailSacado = emailSacado,
                    FoneSacado = foneSacado,
                    NumeroNFe = numeroNFe,
                    SerieNFe = serieNFe,
                    StatusNFe = "01",
                    ChaveNFe = chaveNFe,
                    ValorNFe = valorTitulo,
                    Sequencia = Convert.ToString(sequencia+1)
                };
            }
            // Records are rendered in the order they are added here.
            _body.Add(bodyLine);
        }
        /// <summary>
        /// The value is padded to six digits with '0' only when rendered, so a longer string widens
        /// the trailer.
        /// </summary>
        public void SetFooter(string sequencia)
        {
            _footer = new Footer
            {
                Sequencia = sequencia
            };
        }

        /// <summary>
        /// Output is the header, a newline, each body record (with its auxiliary line, if any)
        /// followed by its own newline, and then the footer. A missing header or footer renders as
        /// empty text, but the newline after the header slot is still written.
        /// </summary>
        public override string ToString()
        {
            return $"{_header?.ToString()}" + Environment.NewLine +
                $"{string.Join("", _body.Select(x => x.ToString() + Environment.NewLine).ToArray())}"+
                $"{_footer?.ToString()}";
        }
    }
}
