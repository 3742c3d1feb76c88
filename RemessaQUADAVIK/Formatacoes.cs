/*
 * Turns free-typed grid text into Brazilian field layouts: decimal numbers, integers, phones,
 * mobile numbers, postal codes, dates, state codes and CPF/CNPJ. Most formatters first pass the
 * text through formataNumeros to strip everything but digits, then choose a mask by the digit
 * count. A failure is signalled by an empty string plus a message written into the ref error
 * parameter, which is assigned only on failure. formataValores ties the formatters together. It
 * commits the grid edit, picks a formatter by the column's declared type in the validacoes list,
 * and writes back the result when no error was set; otherwise it keeps the text, sets a tooltip
 * and may show the message through the hosting Validacoes form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RemessaQUADAVIK
{
    /// <summary>
    /// Formatting helpers; each formatter returns an empty string and sets the error text when the
    /// input does not fit its pattern.
    /// </summary>
    public class Formatacoes : Form
    {
        /// <summary>
        /// Discards the error text, so a value with more than one dot or comma comes back only as
        /// an empty string. The phone and date callers then fail on length; for example
        /// "11.1234.5678" yields "" and a phone error.
        /// </summary>
        public string formataNumeros(object value)
        {
            string error = String.Empty;
            return formataNumeros(value,ref error);
        }

        /// <summary>
        /// Keeps only digits and one decimal separator, and cuts the result to at most two decimals
        /// with a comma, for example "R$ 1.234" gives an error (two separators) while "12,345"
        /// gives "12,34".
        /// </summary>
        public static string formataNumeros(object value, ref string error)
        {
            // Commas become dots first, so both count as the same separator; "1.234,5" therefore
            // holds two separators and is refused.
            string originalString = value.ToString().Replace(",", ".");
            string aux = string.Empty;
            int? index = null;
            int qtdeVirgula = 0;
            int j = 0;

            // Every other character, such as letters, spaces, slashes and hyphens, is dropped by
            // this loop.
            for (int i = 0; i < originalString.Length; i++)
            {
                if (originalString[i].ToString() == "0" ||
                    originalString[i].ToString() == "1" ||
                    originalString[i].ToString() == "2" ||
                    originalString[i].ToString() == "3" ||
                    originalString[i].ToString() == "4" ||
                    originalString[i].ToString() == "5" ||
                    originalString[i].ToString() == "6" ||
                    originalString[i].ToString() == "7" ||
                    originalString[i].ToString() == "8" ||
                    originalString[i].ToString() == "9" ||
                    originalString[i].ToString() == ".")
                {
                    if (originalString[i].ToString() == ".")
                    {
                        // Records the separator's position among the kept characters, so it can be
                        // put back after the non-digits are removed.
                        index = j;
                        qtdeVirgula += 1;
                        j++;
                    }
                    else
                    {
                        aux += originalString[i].ToString();
                        j++;
                    }
                }
            }
            // Without a separator the digits alone are returned, for example "(11) 2345-6789"
            // gives "1123456789"; the phone, date and document formatters rely on this path.
            if (index != null)
            {
                if (qtdeVirgula > 1)
                {
                    error = "Valor inválido.Apenas uma virgula/ponto é permitido";
                    return "";
                }
                else
                {
                    // j counts every kept character including the separator, so with a single
                    // separator index is also its position in aux.
                    aux = aux.Insert(index.Value, ".");

                    // A leading separator gains a zero, for example ",5" becomes "0,5".
                    if (aux.Substring(0, index.Value).Length == 0)
                    {
                        aux = aux.Insert(0, "0");
                        // The separator moved one place right when the zero went in front of it,
                        // so index follows it.
                        index++;
                    }
                    int decimaisAux = 3;
                    // When fewer than two decimals follow, those there are kept; for example "1,5"
                    // stays "1,5" and "5," stays "5,".
                    if (((index.Value) + 3) > (aux.Length))
                    {
                        decimaisAux = aux.Length - index.Value;
                    }
                    // Keeps the separator plus at most two decimals, cutting rather than rounding:
                    // for "12.345" index is 2 and Remove(5, 1) leaves "12.34".
                    aux = aux.Remove((index.Value) + decimaisAux, (aux.Length) - (index.Value + decimaisAux));

                    aux = aux.Replace(".", ",");
                }
            }

            return aux;
        }

        /// <summary>
        /// Keeps digits only and drops dots and commas too, so "1.234,5" becomes "12345". It never
        /// sets error, so formataValores accepts an integer cell even when no digits remain and the
        /// cell is emptied.
        /// </summary>
        public static string formataInteiros(object value, ref string error)
        {
            string originalString = value.ToString();
            string aux = string.Empty;

            for (int i = 0; i < originalString.Length; i++)
            {
                if (originalString[i].ToString() == "0" ||
                    originalString[i].ToString() == "1" ||
                    originalString[i].ToString() == "2" ||
                    originalString[i].ToString() == "3" ||
                    originalString[i].ToString() == "4" ||
                    originalString[i].ToString() == "5" ||
                    originalString[i].ToString() == "6" ||
                    originalString[i].ToString() == "7" ||
                    originalString[i].ToString() == "8" ||
                    originalString[i].ToString() == "9"
                   )
                {
                    aux += originalString[i].ToString();
                }
            }

            return aux;
        }

        public string formataTelefone(object value, ref string error)
        {
            // Values that are not strings become null here.
            string originalString = value as string;
            string aux = this.formataNumeros(originalString);
            // Ten digits are a two-digit area code and an eight-digit number: "1123456789" becomes
            // "(11) 2345-6789".
            if (aux.Length == 10)
            {
                return ("(" + aux.Substring(0, 2) + ") " + aux.Substring(2, 4) + "-" + aux.Substring(6, 4));
            }
            else
            {
                error = "Telefone Inválido. Os telefones devem ser informados no padrão (NN) NNNN-NNNN";
                return String.Empty;
            }

        }

        public string formataCelular(object value, ref string error)
        {
            string originalString = value as string;
            string aux = this.formataNumeros(originalString);
            if (aux.Length == 10)
            {
                return ("(" + aux.Substring(0, 2) + ") " + aux.Substring(2, 4) + "-" + aux.Substring(6, 4));
            }
            else if (aux.Length == 11)
            {
                // Eleven digits take a five-digit number part: "11987654321" becomes "(11)
                // 98765-4321".
                return ("(" + aux.Substring(0, 2) + ") " + aux.Substring(2, 5) + "-" + aux.Substring(7, 4));
            }
            else
            {
                error = "Celular Inválido. Os celulares devem ser informados no padrão (NN) NNNN-NNNN ou (NN) NNNNN-NNNN";
                return String.Empty;
            }
        }

        public string formataCep(object value, ref string error)
        {
            string originalString = value as string;
            // Dots are removed before formataNumeros, which would otherwise treat one as a decimal
            // separator. "12.345-678" would be cut to "12,34" and fail; without the dot it gives
            // "12345678" and then "12345-678".
            string aux = this.formataNumeros(originalString.Replace(".", ""));
            string formatString = string.Empty;

            if (aux.Length == 8)
            {
                formatString += aux.Substring(0, 5);
                formatString += "-";
                formatString += aux.Substring(5, 3);
            }
            else
            {
                error = "Cep Inválido. Os ceps devem ser informados no padrão NNNNN-NNN";
                formatString = string.Empty;
            }

            return formatString;
        }

        public string formataData(object value, ref string error)
        {
            string originalString = value as string;
            // Slashes are stripped here, so "05/03/2024" arrives as "05032024". A date written
            // with dots, such as "05.03.2024", has two separators and ends in the generic date
            // error.
            string aux = this.formataNumeros(originalString);
            string formatString = string.Empty;

            // The string is rebuilt one character at a time; the short forms append their whole
            // date on the first pass, and the length test stops any later pass from appending
            // again.
            for (int i = 0; i < aux.Length; i++)
            {
                if (aux.Length == 8)
                {
                    // A slash follows the digits at index 1 and 3, so "05032024" becomes
                    // "05/03/2024".
                    if (i == 1)
                    {
                        formatString += aux[i].ToString() + "/";
                    }
                    else if (i == 3)
                    {
                        formatString += aux[i].ToString() + "/";
                    }
                    else
                    {
                        formatString += aux[i].ToString();
                    }
                }
                else if ((aux.Length == 2) || (aux.Length == 1))
                {
                    if (formatString.Length < 10)
                    {
                        string param = null;
                        string zeroDia = null;
                        // One or two digits are read as a day of the current month and year, for
                        // example "5" becomes "05/MM/YYYY".
                        if (aux.Length == 1) 
                        { 
                            zeroDia = "0"; 
                        }
                        // The month is zero-padded, March giving "03", so the built date is
                        // exactly ten characters long.
                        if (DateTime.Now.Month.ToString().Length == 1) 
                        { 
                            param = "0"; 
                        }
                        formatString += String.Concat(zeroDia, aux, "/", param, DateTime.Now.Month, "/", DateTime.Now.Year);
                    }
                }
                else if (aux.Length == 4 && formatString.Length < 10)
                {
                    // Four digits are read as day and month of the current year.
                    formatString += String.Concat(aux.Substring(0, 2), "/", aux.Substring(2, 2), "/", DateTime.Now.Year);
                }
            }
            // Only the eight-, four-, two- and one-digit inputs reach ten characters; any other
            // count, such as "050324", falls through to the generic error below.
            if (formatString.Length == 10)
            {
                // The fields are checked in this order (year, month, day) because the day's upper
                // bound depends on both of the others.
                if ((Convert.ToInt32(formatString.Substring(6, 4)) > 9999) || (Convert.ToInt32(formatString.Substring(6, 4)) < 1))
                {
                    formatString = string.Empty;
                    error = "Ano Invalido";
                    return formatString;
                }
                if ((Convert.ToInt32(formatString.Substring(3, 2)) > 12) || (Convert.ToInt32(formatString.Substring(3, 2)) < 1))
                {
                    formatString = string.Empty;
                    error = "Mês Invalido";
                    return formatString;
                }
                // The day's upper bound comes from DaysInMonth, so "30/02/2023" fails against 28
                // and "29/02/2024" passes against 29.
                if ((Convert.ToInt32(formatString.Substring(0, 2)) > DateTime.DaysInMonth(Convert.ToInt32(formatString.Substring(6, 4)), Convert.ToInt32(formatString.Substring(3, 2)))) || (Convert.ToInt32(formatString.Substring(0, 2)) < 1))
                {
                    formatString = string.Empty;
                    error = "Dia Invalido";
                    return formatString;
                }
                return formatString;
            }
            formatString = string.Empty;
            error = "Data Inválida. As datas devem ser informadas no padrão DD/MM/AAAA";
            return formatString;
        }

        public string formataUF(object value, ref string error)
        {
            // formataNumeros gives an empty result only when the value has no digit, dot or comma,
            // so "sp" becomes "SP" while "s1" or "s," is refused.
            string aux = this.formataNumeros(value);
            // Any two characters without digits are accepted and upper-cased; the letters are not
            // checked against a list.
            if ((value.ToString().Length == 2) && (aux.Length == 0))
            {
                return value.ToString().ToUpper();
            }
            else
            {
                error = "UF Inválido. Os UFs devem ser informadas no padrão (2 LETRAS)";
                return "";
            }
        }

        public string formataCPFCNPJ(object value, ref string error)
        {
            // Separators are removed first, because the two dots of a masked CPF would count as
            // several decimal separators in formataNumeros and empty the result.
            string originalString = value.ToString().Replace(".", "").Replace("-", "").Replace("/", "");
            string aux = this.formataNumeros(originalString);
            string formatString = string.Empty;
            // The length alone picks the mask and no check digit is tested here: 11 digits give
            // "111.444.777-35" and 14 digits give "11.222.333/0001-81".
            if (aux.Length == 11)
            {
                formatString += aux.Substring(0, 3);
                formatString += ".";
                formatString += aux.Substring(3, 3);
                formatString += ".";
                formatString += aux.Substring(6, 3);
                formatString += "-";
                formatString += aux.Substring(9, 2);
            }
            else if (aux.Length == 14)
            {
                formatString += aux.Substring(0, 2);
                formatString += ".";
                formatString += aux.Substring(2, 3);
                formatString += ".";
                formatString += aux.Substring(5, 3);
                formatString += "/";
                formatString += aux.Substring(8, 4);
                formatString += "-";
                formatString += aux.Substring(12, 2);
            }
            else
            {
                error = "CPF/CNPJ Inválido. Os CPF devem ser informados no padrão (NNN.NNN.NNN-NN). " + Environment.NewLine + "Os CNPJ devem ser informados no padrão (NN.NNN.NNN/NNNN-NN).";
                formatString = string.Empty;
            }
            return formatString;
        }

        /// <summary>
        /// Formats one cell by its column's declared type and writes it back only on success; a
        /// failure keeps the text, sets a tooltip, and may show a message.
        /// </summary>
        public bool formataValores(List<Validacao> validacoes, DataGridView view, int rowIndex, int columnIndex, bool displayMessage)
        {
            // Commits the pending edit first, so the cell's Value holds what the user typed.
            view.EndEdit();
            // A null or empty cell skips formatting, and the method reports success at its end.
            if (view.Rows[rowIndex].Cells[columnIndex].Value != null)
            {
                string value = view.Rows[rowIndex].Cells[columnIndex].Value.ToString();
                if (!String.IsNullOrEmpty(value))
                {
                    string errorMessage = string.Empty;
                    string res = string.Empty;
                    // validacoes is read by the cell's column index, so it needs one entry per
                    // grid column in the same order.
                    if (validacoes[columnIndex].DataType == typeof(DateTime))
                    {
                        res = this.formataData(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(Double))
                    {
                        res = formataNumeros(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(Integer))
                    {
                        res = formataInteiros(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(TelephoneType))
                    {
                        res = this.formataTelefone(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(CelType))
                    {
                        res = this.formataCelular(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(CepType))
                    {
                        res = this.formataCep(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(UFType))
                    {
                        res = this.formataUF(value, ref errorMessage);
                    }
                    else if (validacoes[columnIndex].DataType == typeof(CPFCNPJType))
                    {
                        res = this.formataCPFCNPJ(value, ref errorMessage);
                    }
                    else
                    {
                        // A column of any other declared type keeps its text unchanged and counts
                        // as valid.
                        res = value;
                    }
                    // Success is judged by the error text rather than by the result, so an empty
                    // result with no error is still written back.
                    if (String.IsNullOrEmpty(errorMessage))
                    {
                        view.Rows[rowIndex].Cells[columnIndex].Value = res;
                        // Resets the colour and clears any tooltip left by an earlier failed check
                        // of this cell.
                        view.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.White;
                        view.Rows[rowIndex].Cells[columnIndex].ToolTipText = null;
                        return true;
                    }
                    else
                    {
                        if (displayMessage)
                        {
                            // The grid must sit on a Validacoes form, or this cast throws.
                            Validacoes validationPopUp = (Validacoes)view.FindForm();
                            validationPopUp.showMessage(errorMessage, "Erro ao preencher campo");
                        }
                        // On failure the typed text stays in the cell, so the user can correct it
                        // where it is.
                        view.Rows[rowIndex].Cells[columnIndex].ToolTipText = errorMessage;
                        // The cell's value is assigned to itself so the grid redraws the cell with
                        // its tooltip.
                        view.Rows[rowIndex].Cells[columnIndex].Value = view.Rows[rowIndex].Cells[columnIndex].Value;
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
