/*
 * Holds the text forms of a symbol: plain and HTML notation, its definition, a reference, and a
 * formatted value string.
 */
using System;

namespace DALRONO.TORMEREX.Data.Models.Interfaces;

public class TNotation
{
    public string Reference { get; set; } = String.Empty;

    public string Notation { get; set; } = String.Empty;

    public string NotationHTML { get; set; } = String.Empty;

    public string Defintion { get; set; } = String.Empty;

    public string DisplayValue { get; set; } = String.Empty;
}
