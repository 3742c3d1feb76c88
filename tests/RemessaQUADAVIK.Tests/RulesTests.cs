/*
 * Pins down the input rules of Validacoes and Formatacoes by example. Each check gets a valid
 * sample, then samples that break one rule at a time. The formatters report through a ref string:
 * a failing call returns an empty string and fills the message, and a successful call leaves it as
 * it was. Each test reuses one error variable, so every assert sees the last message set.
 */
using System;
using Xunit;

namespace RemessaQUADAVIK.Tests
{
    /// <summary>L1: the checks of Validacoes and the formatters of Formatacoes.</summary>
    public class RulesTests
    {
        private readonly Validacoes _validacoes = new Validacoes();
        private readonly Formatacoes _formatacoes = new Formatacoes();

        [Fact]
        public void CPFAndCNPJ_CheckDigitsAndRejectedShapes()
        {
            // With weights 10 to 2, 111444777 sums to 162; 162 mod 11 = 8 and 11 - 8 = 3. With
            // weights 11 to 2 over 1114447773 the sum is 204, remainder 6, giving 5, so 35 passes.
            // The next two lines each alter one of those digits.
            Assert.True(this._validacoes.ValidaCPF("111.444.777-35"));
            Assert.False(this._validacoes.ValidaCPF("111.444.777-36"));
            Assert.False(this._validacoes.ValidaCPF("111.444.777-05"));
            // Both numbers pass the mod-11 arithmetic: any repeated digit does, and 123456789
            // yields 09. Their refusal therefore comes from a rule beyond the check digits.
            Assert.False(this._validacoes.ValidaCPF("222.222.222-22"));
            Assert.False(this._validacoes.ValidaCPF("123.456.789-09"));
            Assert.False(this._validacoes.ValidaCPF("1114447773"));

            Assert.True(this._validacoes.ValidaCNPJ("11.222.333/0001-81"));
            Assert.False(this._validacoes.ValidaCNPJ("11.222.333/0001-82"));
            Assert.False(this._validacoes.ValidaCNPJ("11.222.333/0001-91"));
            Assert.False(this._validacoes.ValidaCNPJ("11.222.333/0001"));

            Assert.True(this._validacoes.ValidaCPFCNPJ("11222333000181"));
            Assert.True(this._validacoes.ValidaCPFCNPJ("11144477735"));
            Assert.False(this._validacoes.ValidaCPFCNPJ(null));
        }

        [Fact]
        public void CMC7_ChecksItsThreeDigits()
        {
            // The spaced form, with fields of 8, 10 and 12 digits, is accepted. Each refused case
            // is the same 30 digits unspaced with one change: the head digit of the third field,
            // the last digit, or a dropped last digit.
            Assert.True(this._validacoes.ValidaCMC7("00123452 0012345678 500123456782"));
            Assert.False(this._validacoes.ValidaCMC7("001234520012345678400123456782"));
            Assert.False(this._validacoes.ValidaCMC7("001234520012345678500123456783"));
            Assert.False(this._validacoes.ValidaCMC7("00123452001234567850012345678"));
            Assert.False(this._validacoes.ValidaCMC7(null));
        }

        [Fact]
        public void DatePhoneCepAndEmail_Checks()
        {
            // 31/02 is refused though both numbers are in range, and 03/15 shows the order is
            // day/month/year.
            Assert.True(this._validacoes.ValidaData("15/03/2026"));
            Assert.False(this._validacoes.ValidaData("31/02/2026"));
            Assert.False(this._validacoes.ValidaData("03/15/2026"));

            // ValidaFone takes eight digits after a two-digit area code and refuses area code 01
            // and nine digits. ValidaCel also takes nine digits but still needs the area code.
            Assert.True(this._validacoes.ValidaFone("(11) 3333-4444"));
            Assert.False(this._validacoes.ValidaFone("(01) 3333-4444"));
            Assert.False(this._validacoes.ValidaFone("(11) 99999-8888"));
            Assert.True(this._validacoes.ValidaCel("(11) 99999-8888"));
            Assert.True(this._validacoes.ValidaCel("(11) 3333-4444"));
            Assert.False(this._validacoes.ValidaCel("3333-4444"));

            Assert.True(this._validacoes.ValidaCep("01310-100"));
            Assert.False(this._validacoes.ValidaCep("01310100"));

            // Addresses may be joined by ; or , and each must pass. One bad entry fails the list,
            // a domain with no dot fails, and 48 characters before the @ (57 in all) fail on
            // length alone.
            Assert.True(this._validacoes.ValidaEmail("Fulano.Silva@empresa.com.br"));
            Assert.True(this._validacoes.ValidaEmail("a1@bc.com;c-d@ef.org,f_g@hi.net"));
            Assert.False(this._validacoes.ValidaEmail("a1@bc.com;sem-arroba.com"));
            Assert.False(this._validacoes.ValidaEmail("x@y"));
            Assert.False(this._validacoes.ValidaEmail(new string('a', 48) + "@b.com.br"));
        }

        [Fact]
        public void Numbers_KeepOneSeparatorAndTwoDecimals()
        {
            string error = null;
            // 12,345 keeps two decimals, giving 12,34. A leading comma gets a 0 in front, a
            // trailing comma stays, and letters, spaces and the currency sign are dropped.
            Assert.Equal("12,34", Formatacoes.formataNumeros("12,345", ref error));
            Assert.Equal("0,5", Formatacoes.formataNumeros(",5", ref error));
            Assert.Equal("0,55", Formatacoes.formataNumeros(",55", ref error));
            Assert.Equal("5,", Formatacoes.formataNumeros("5,", ref error));
            Assert.Equal("150", Formatacoes.formataNumeros("R$ 150", ref error));
            Assert.Null(error);
            // A dot and a comma count as two separators, so 1.500,50 is refused.
            Assert.Equal("", Formatacoes.formataNumeros("1.500,50", ref error));
            Assert.Equal("Valor inválido.Apenas uma virgula/ponto é permitido", error);
            Assert.Equal("12", Formatacoes.formataInteiros("a1,b2", ref error));
        }

        [Fact]
        public void Dates_AreCompletedAndCheckedYearMonthDay()
        {
            string error = null;
            string monthYear = DateTime.Now.ToString("MM/yyyy");
            // One digit is taken as the day, padded to two, with the current month and year added.
            // Four digits are day and month, with the current year.
            Assert.Equal("05/" + monthYear, this._formatacoes.formataData("5", ref error));
            Assert.Equal("15/03/" + DateTime.Now.Year, this._formatacoes.formataData("1503", ref error));
            Assert.Equal("29/02/2024", this._formatacoes.formataData("29022024", ref error));
            Assert.Null(error);

            // 29/02 passed in the leap year 2024 but fails in 2025 with the day error. Month 13
            // and year 0000 get their own messages, and a six-digit date with a two-digit year is
            // refused whole.
            Assert.Equal("", this._formatacoes.formataData("29022025", ref error));
            Assert.Equal("Dia Invalido", error);
            Assert.Equal("", this._formatacoes.formataData("15132026", ref error));
            Assert.Equal("Mês Invalido", error);
            Assert.Equal("", this._formatacoes.formataData("15030000", ref error));
            Assert.Equal("Ano Invalido", error);
            Assert.Equal("", this._formatacoes.formataData("150326", ref error));
            Assert.StartsWith("Data Inválida", error);
        }

        [Fact]
        public void DocumentsPhonesCepAndUF_Formats()
        {
            string error = null;
            Assert.Equal("11.222.333/0001-81", this._formatacoes.formataCPFCNPJ("11222333000181", ref error));
            Assert.Equal("111.444.777-35", this._formatacoes.formataCPFCNPJ("111.444.777-35", ref error));
            Assert.Equal("(11) 3333-4444", this._formatacoes.formataCelular("1133334444", ref error));
            Assert.Null(error);

            // Each failure is checked only by the start of its message. The cases are a ten-digit
            // CPF, eleven digits as a landline, nine as a mobile with no area code, a seven-digit
            // CEP and a UF containing a digit.
            Assert.Equal("", this._formatacoes.formataCPFCNPJ("1114447773", ref error));
            Assert.StartsWith("CPF/CNPJ Inválido", error);
            Assert.Equal("", this._formatacoes.formataTelefone("11999998888", ref error));
            Assert.StartsWith("Telefone Inválido", error);
            Assert.Equal("", this._formatacoes.formataCelular("999998888", ref error));
            Assert.StartsWith("Celular Inválido", error);
            Assert.Equal("", this._formatacoes.formataCep("0131010", ref error));
            Assert.StartsWith("Cep Inválido", error);
            Assert.Equal("", this._formatacoes.formataUF("s1", ref error));
            Assert.StartsWith("UF Inválido", error);
        }
    }
}
