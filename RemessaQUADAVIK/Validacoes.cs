/*
 * A Form base that adds message-box helpers and predicates that take a value and report whether it
 * is a well-formed CPF or CNPJ, CMC7 line, date, phone number, postal code or e-mail list. The
 * object-taking predicates fit the Func<object, bool> that ValidacaoCustomizada invokes. Most
 * catch every exception and return false. ValidaCPF, ValidaCep and ValidaEmail have no catch, so a
 * null value, or in ValidaCPF a non-digit reaching int.Parse, throws unless a caller such as
 * ValidaCPFCNPJ catches it.
 */
using ImportacaoDeNotas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;


namespace RemessaQUADAVIK
{
    public class Validacoes : Form
    {
        public void showMessage(string message)
        {
            // Supplies a fixed title for a file-reading error.
            showMessage(message, "Erro durante a leitura do arquivo");
        }

        public void showMessage(string message, string title)
        {
            MessageBox.Show(this, message, title);
        }

        /// <summary>
        /// Each overload shows the box with this form as owner and returns that same instance to
        /// the caller.
        /// </summary>
        public CustomMessageBox showCustomMessage(string message)
        {
            CustomMessageBox messageBox = new CustomMessageBox(message);
            messageBox.Show(this);
            return messageBox;
        }

        public CustomMessageBox showCustomMessage(string message, string title)
        {
            CustomMessageBox messageBox = new CustomMessageBox(message, title);
            messageBox.Show(this);
            return messageBox;
        }

        public CustomMessageBox showCustomMessage(string message, string title, ButtonOptions buttonOptions)
        {
            CustomMessageBox messageBox = new CustomMessageBox(message, title, buttonOptions);
            messageBox.Show(this);
            return messageBox;
        }

        public CustomMessageBox showCustomMessage(string message, string title, ButtonOptions buttonOptions, int width, int height)
        {
            CustomMessageBox messageBox = new CustomMessageBox(message, title, buttonOptions, width, height);
            messageBox.Show(this);
            return messageBox;
        }

        #region Métodos de Validação

        /// <summary>
        /// CPF is tried first. A formatted CNPJ fails the CPF length check, so ValidaCNPJ decides.
        /// The catch also covers exceptions from ValidaCPF, which has no catch of its own.
        /// </summary>
        public bool ValidaCPFCNPJ(object value)
        {
            try
            {
                String cpf = value.ToString();
                if (ValidaCPF(cpf) || ValidaCNPJ(cpf))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }

        public bool ValidaCPF(string CPF)
        {
            string _cpf = CPF.Replace(".", "").Replace("-", "");
            bool Sequencia = true;
            if (_cpf.Length != 11) //se o comprimento do valor informado for diferente de 11, retorna falso.
                return false;
            for (int i = 1; i < 11 & Sequencia == true; i++)//for para verificar se o que esta sendo digitado é uma sequencia de numeros identicos(ex: 111111111), se for, retorna falso.
            {
                if (_cpf[i] != _cpf[0])
                    Sequencia = false;
            }
            // Strings made of one repeated digit, and the single value 12345678909, are rejected
            // before any check digit is computed.
            if (Sequencia == true || _cpf == "12345678909") //se sequencia for igual a true, retorna false.
                return false;
            else
            {
                int[] num = new int[11];
                //for para converter os digitos do CPF em numeros inteiros.
                for (int i = 0; i < 11; i++)
                    num[i] = int.Parse(_cpf[i].ToString());

                int soma = 0;
                //realização do primeiro calcula de validação do CPF
                for (int i = 0; i < 9; i++)
                    soma += (10 - i) * num[i];
                // Rule used for both check digits: with r = sum % 11, an r of 0 or 1 requires a 0,
                // and otherwise 11 - r. For 111.444.777-35, weights 10..2 give 162 and r = 8, so
                // the tenth digit must be 3. Weights 11..2 over ten digits then give 204 and r =
                // 6, so the last digit must be 5.
                int resultado = soma % 11;
                if (resultado == 1 || resultado == 0)
                {
                    if (num[9] != 0)
                        return false;
                }
                else if (num[9] != 11 - resultado)
                    return false;
                //realização do segundo calculo de validação do CPF 
                soma = 0;
                for (int i = 0; i < 10; i++)
                    soma += (11 - i) * num[i];
                resultado = soma % 11;
                if (resultado == 1 || resultado == 0)
                {
                    if (num[10] != 0)
                        return false;
                }
                else
                    if (num[10] != 11 - resultado)
                    return false;
                return true;
            }
        }

        public bool ValidaCNPJ(string value)
        {
            // Only dots, slashes and hyphens are removed; any other non-digit throws inside the try
            // and yields false, and so does a length other than 14.
            String CNPJ = value.Replace(".", "").Replace("/", "").Replace("-", "");
            if (CNPJ.Length != 14)
                return false;
            int[] digitos, soma, resultado;

            int nrDig;

            // The weight table is read two ways. The first sum reads from offset 1, giving weights
            // 5,4,3,2,9,8,7,6,5,4,3,2 for digits 0-11. The second reads from offset 0, giving
            // 6,5,4,3,2,9,8,7,6,5,4,3,2 for digits 0-12.
            String auxFormat = "6543298765432";




            digitos = new int[14];

            soma = new int[2];

            soma[0] = 0;

            soma[1] = 0;

            resultado = new int[2];

            resultado[0] = 0;

            resultado[1] = 0;

            bool[] CNPJOk = new bool[2];

            CNPJOk[0] = false;

            CNPJOk[1] = false;


            try
            {

                for (nrDig = 0; nrDig < 14; nrDig++)
                {
                    digitos[nrDig] =
                        int.Parse(CNPJ.Substring(nrDig, 1));

                    if (nrDig <= 11)

                        soma[0] += (digitos[nrDig] *
                            int.Parse(auxFormat.Substring(
                                nrDig + 1, 1)));

                    if (nrDig <= 12)

                        soma[1] += (digitos[nrDig] *
                            int.Parse(auxFormat.Substring(
                                nrDig, 1)));

                }


                // The rule matches ValidaCPF: a remainder of 0 or 1 requires 0, and otherwise 11
                // minus the remainder. For 11222333000181 the first sum is 102 with remainder 3,
                // so digits[12] must be 8. The second sum is 120 with remainder 10, so digits[13]
                // must be 1.
                for (nrDig = 0; nrDig < 2; nrDig++)
                {

                    resultado[nrDig] = soma[nrDig] % 11;

                    if ((resultado[nrDig] == 0) || (resultado[nrDig] == 1))

                        CNPJOk[nrDig] =
                            (digitos[12 + nrDig] == 0);

                    else

                        CNPJOk[nrDig] = (
                            digitos[12 + nrDig] == (
                                11 - resultado[nrDig]));

                }


                return (CNPJOk[0] && CNPJOk[1]);
            }

            catch
            {
                return false;
            }
        }

        public bool ValidaCMC7(object value)
        {
            try
            {
                String cmc7 = value.ToString().Replace(" ", "").Replace("-", "");
                if (ValidaDigitosCMC7(cmc7))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Expects 30 characters once spaces and hyphens are gone. The check digits sit at indexes
        /// 7, 18 and 29, and the other 27 digits form groups at indexes 0-6, 8-17 and 19-28.
        /// </summary>
        private bool ValidaDigitosCMC7(String value)
        {
            try
            {
                if (value.Length != 30)
                {
                    return false;
                }
                int[] calculoMilionesimo = new int[27];
                int numMilionesimo = Convert.ToInt32(value.Remove(19).Remove(0, 18));
                int numMilhar = Convert.ToInt32(value.Remove(8).Remove(0, 7));
                int numDezena = Convert.ToInt32(value.Remove(0, 29));
                // Each Remove works on the already shortened string. Index 17 after the first
                // removal is original index 18, and index 27 after the second is original 29, so
                // all three check digits are dropped.
                String digitos = value.Remove(7, 1).Remove(17, 1).Remove(27, 1);
                for (int i = 0; i < 27; i++)
                {
                    // Parity runs across the whole 27-digit string, not within each group. Even
                    // positions are doubled, and a two-digit product is reduced to its digit sum,
                    // e.g. 7 gives 14, then 5.
                    if (i % 2 == 0)
                    {
                        int pos = 2 * Int32.Parse(digitos[i].ToString());
                        string strNum = pos.ToString();
                        if (strNum.Length > 1)
                        {
                            pos = (Convert.ToInt32(strNum[0].ToString()) + Convert.ToInt32(strNum[1].ToString()));
                        }
                        calculoMilionesimo[i] = pos;
                    }
                    else
                    {
                        calculoMilionesimo[i] = Int32.Parse(digitos[i].ToString());
                    }
                }
                int numV0 = 0;
                int numV1 = 0;
                int numV2 = 0;
                int digMilionesimo = 0;
                int digMilhar = 0;
                int digDezena = 0;
                for (int i = 0; i < 27; i++)
                {
                    if (i < 7)
                    {
                        numV0 += calculoMilionesimo[i];
                    }
                    else if ((i >= 7) && (i < 17))
                    {
                        numV1 += calculoMilionesimo[i];
                    }
                    else
                    {
                        numV2 += calculoMilionesimo[i];
                    }
                }
                // Each expected digit is 10 minus the last digit of its group sum, with 10 mapped
                // to 0: a sum of 23 gives 7, and a sum of 30 gives 0.
                digMilionesimo = 10 - Convert.ToInt32(numV0.ToString()[numV0.ToString().Length - 1].ToString());
                digMilhar = 10 - Convert.ToInt32(numV1.ToString()[numV1.ToString().Length - 1].ToString());
                digDezena = 10 - Convert.ToInt32(numV2.ToString()[numV2.ToString().Length - 1].ToString());
                digMilionesimo = (digMilionesimo > 9) ? 0 : digMilionesimo;
                digMilhar = (digMilhar > 9) ? 0 : digMilhar;
                digDezena = (digDezena > 9) ? 0 : digDezena;

                // The group at indexes 0-6 is checked against index 18, the group at 8-17 against
                // index 7, and the group at 19-28 against index 29.
                if ((numMilionesimo == digMilionesimo) && (numMilhar == digMilhar) && (numDezena == digDezena))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }


        public bool ValidaData(object value)
        {
            try
            {
                // The pt-BR culture makes day come before month; anything Convert.ToDateTime
                // rejects gives false.
                CultureInfo culture = new CultureInfo("pt-BR", true);
                Convert.ToDateTime(value, culture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool ValidaFone(object value)
        {
            try
            {
                Formatacoes format = new Formatacoes();
                // Digits are counted after conversion to long, so leading zeros are lost:
                // "0123456789" becomes 123456789, has 9 digits and fails.
                if (Convert.ToInt64(format.formataNumeros(value)).ToString().Length == 10)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }

        public bool ValidaCel(object value)
        {
            try
            {
                Formatacoes format = new Formatacoes();
                long aux = Convert.ToInt64(format.formataNumeros(value));
                // Because of the same conversion, an 11-digit value starting with 0 counts as 10
                // digits and passes.
                if ((aux.ToString().Length == 10) || (aux.ToString().Length == 11))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }

        public bool ValidaCep(object value)
        {
            // Only a hyphen somewhere in the value and a total length of 9 are checked; the other
            // characters are not examined.
            if (value.ToString().Contains("-") && (value.ToString().Length == 9))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ValidaEmail(object value)
        {
            // Each address needs two or more letters, digits, underscores, dots or hyphens on both
            // sides of @, then a dot and 2 to 5 letters; matching runs on lowercased text.
            Regex regex = new Regex(@"^([a-z0-9_\.]|-){2,}@([a-z0-9_\.]|-){2,}\.[a-z]{2,5}$");
            String[] emails = value.ToString().Replace(',', ';').Split(';');
            bool valido = false;
            foreach (String email in emails)
            {
                // The 55-character limit applies to the whole unsplit value, not to each address.
                if (regex.Match(email.ToLower()).Success && (value.ToString().Length <= 55))
                {
                    valido = true;
                }
                else
                {
                    valido = false;
                    return valido;
                }
            }
            return valido;
        }

        #endregion
    }
}
