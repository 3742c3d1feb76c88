namespace RemessaQUADAVIK
{
    /// <summary>
    /// Column types of the titles grid: Formatacoes.formataValores picks a column's formatter by
    /// comparing its Validacao.DataType with these.
    /// </summary>
    public class Integer { }

    public class TelephoneType { }

    public class CelType { }

    public class CepType { }

    public class UFType { }

    public class CPFCNPJType { }
}
