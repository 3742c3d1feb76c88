/*
 * Button choices as bit flags that combine, e.g. Ok | Copy gives 5.
 */
using System;

namespace ImportacaoDeNotas
{
    [Flags]
    public enum ButtonOptions
    {
        Ok = 1,
        Cancel = 2,
        Copy = 4,
    }
}
