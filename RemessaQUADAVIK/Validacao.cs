/*
 * Column rules for DataGridView rows: Validacao's Validar accepts everything, ValidacaoTipo
 * accepts a value that converts to a given type within an optional length, and
 * ValidacaoCustomizada hands the value to a supplied predicate. Both subclasses read the cell's
 * EditedFormattedValue by column name, pass an empty optional cell and fail an empty required one.
 * On failure they write a message into the ref parameter, paint the cell yellow and set the static
 * RemessaQUADAVIK.IsValid to false. Nothing here sets it back to true, so false stays until other
 * code resets it.
 */
using System;
using System.Windows.Forms;


namespace RemessaQUADAVIK
{
    public class ValidacaoTipo : Validacao
    {
        public Type TypeToValidate { get; set; }

        /// <summary>
        /// Zero, the value left by the three-argument constructor, means ValidateGeneric applies no
        /// length limit.
        /// </summary>
        public int MaxLenght { get; set; }

        public bool ObrigatoryCol { get; set; }

        public ValidacaoTipo(DataGridViewColumn column, Type type, bool isObrigatory)
            : base(column)
        {
            this.ObrigatoryCol = isObrigatory;
            this.TypeToValidate = type;
        }

        public ValidacaoTipo(DataGridViewColumn column, Type type, bool isObrigatory, int maxLenght)
            : base(column)
        {
            this.ObrigatoryCol = isObrigatory;
            this.TypeToValidate = type;
            this.MaxLenght = maxLenght;
        }

        /// <summary>
        /// Success leaves both message and the cell's colour untouched, so a cell painted yellow by
        /// an earlier failure stays yellow.
        /// </summary>
        public override bool Validar(DataGridViewRow row, Form form, ref String message)
        {
            object value = row.Cells[this.Column.Name].EditedFormattedValue;
            bool result;


            if (!this.ObrigatoryCol && string.IsNullOrEmpty(value.ToString()))
            {
                result = true;
            }
            else if (this.ObrigatoryCol && string.IsNullOrEmpty(value.ToString()))
            {
                result = false;
                message = "A coluna " + row.DataGridView.Columns[this.Column.Name].HeaderText + " é de preenchimento Obrigatório";
                row.Cells[this.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
            }
            else
            {
                result = this.ValidateGeneric(value);
                if (!result)
                {
                    message = "A coluna " + row.DataGridView.Columns[this.Column.Name].HeaderText + " esta com valor incorreto na linha " + (row.Index + 1);
                    row.Cells[this.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
                }
            }

            if (!result)
            {
                RemessaQUADAVIK.IsValid = false;
            }
            return result;
        }

        /// <summary>
        /// Any conversion exception becomes false. The length is measured on the converted value,
        /// so with an int type and a limit of 3, "0042" converts to 42 and passes with length 2.
        /// </summary>
        private bool ValidateGeneric(object value)
        {
            try
            {
                object convertedValue = Convert.ChangeType(value, this.TypeToValidate);
                if (this.MaxLenght != 0)
                {
                    if (convertedValue.ToString().Length > this.MaxLenght)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }

    public class Validacao
    {
        public DataGridViewColumn Column { get; set; }

        public Type DataType { get; set; }

        public Validacao(DataGridViewColumn column)
        {
            this.Column = column;
        }

        public virtual bool Validar(DataGridViewRow row, Form form, ref String message)
        {
            return true;
        }
    }

    public class ValidacaoCustomizada : Validacao
    {
        public Func<object, bool> MetodoValidacao { get; set; }

        public bool ObrigatoryCol { get; set; }

        public ValidacaoCustomizada(DataGridViewColumn column, Func<object, bool> validacao, bool isObrigatory)
            : base(column)
        {
            this.ObrigatoryCol = isObrigatory;
            this.MetodoValidacao = validacao;
        }

        /// <summary>
        /// Unlike ValidacaoTipo, this clears the yellow colour and tooltip, but only when the cell
        /// is empty and optional; a passing non-empty value keeps whatever styling an earlier
        /// failure left.
        /// </summary>
        public override bool Validar(DataGridViewRow row, Form form, ref String message)
        {
            object value = row.Cells[this.Column.Name].EditedFormattedValue;
            bool result;


            if (!this.ObrigatoryCol && string.IsNullOrEmpty(value.ToString()))
            {
                result = true;
                row.Cells[this.Column.Name].Style.BackColor = System.Drawing.Color.White;
                row.Cells[this.Column.Name].ToolTipText = null;
            }
            else if (this.ObrigatoryCol && string.IsNullOrEmpty(value.ToString()))
            {
                result = false;
                message = "A coluna " + row.DataGridView.Columns[this.Column.Name].HeaderText + " é de preenchimento Obrigatório";
                row.Cells[this.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
                row.Cells[this.Column.Name].ToolTipText = "Esta coluna é de preenchimento obrigatório";
            }
            else
            {
                // Non-empty cells are decided only by the supplied predicate, which receives the
                // raw EditedFormattedValue rather than a trimmed string.
                result = this.MetodoValidacao.Invoke(value);
                if (!result)
                {
                    message = "A coluna " + row.DataGridView.Columns[this.Column.Name].HeaderText + " esta com valor incorreto na linha " + (row.Index + 1);
                    row.Cells[this.Column.Name].Style.BackColor = System.Drawing.Color.Yellow;
                    row.Cells[this.Column.Name].ToolTipText = "Esta célula possui valores inválidos";
                }
            }

            if (!result)
            {
                RemessaQUADAVIK.IsValid = false;
            }
            return result;
        }
    }
}
