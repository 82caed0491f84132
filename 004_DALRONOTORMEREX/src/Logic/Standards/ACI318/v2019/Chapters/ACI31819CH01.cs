/*
 * Supplies Remark objects tagged with clause references from chapter 1 of ACI 318-19, one static
 * property per numbered clause from 1.1.1 to 1.10.1. Each property builds a new Remark on every
 * read, setting Reference to the clause text and Statement to string.Empty. Callers therefore get
 * independent instances, and the class itself holds no shared state.
 */
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
/// <summary>
/// Because the class is static it cannot be instantiated, so it is reached only through its
/// properties, and internal limits them to the defining assembly.
/// </summary>
internal static class ACI31819CH01
{
    /// <summary>
    /// The property is expression-bodied with =&gt;, so the object initializer runs on every get
    /// rather than once. Reading the property twice yields two distinct Remark references, and a
    /// caller that keeps one holds its own instance.
    /// </summary>
    internal static Remark RemarkOn111 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.1.1",
    };
    
    internal static Remark RemarkOn121 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.1",
    };
    
    /// <summary>
    /// Statement is assigned string.Empty rather than left unset, so on every Remark built here it
    /// is a non-null string that consumers can read without a null check.
    /// </summary>
    internal static Remark RemarkOn122 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.2",
    };
    
    internal static Remark RemarkOn123 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.3",
    };
    
    internal static Remark RemarkOn124 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.4",
    };
    
    internal static Remark RemarkOn125 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.5",
    };
    
    internal static Remark RemarkOn126 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.6",
    };
    
    internal static Remark RemarkOn127 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.2.7",
    };
    
    /// <summary>
    /// Property names join the clause digits without separators, so RemarkOn131 maps to 1.3.1. The
    /// Reference string, not the name, is what the Remark carries.
    /// </summary>
    internal static Remark RemarkOn131 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.3.1",
    };
    
    internal static Remark RemarkOn132 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.3.2",
    };
    
    internal static Remark RemarkOn133 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.3.3",
    };
    
    internal static Remark RemarkOn141 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.1",
    };
    
    internal static Remark RemarkOn142 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.2",
    };
    
    internal static Remark RemarkOn143 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.3",
    };
    
    internal static Remark RemarkOn144 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.4",
    };
    
    internal static Remark RemarkOn145 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.5",
    };
    
    internal static Remark RemarkOn146 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.6",
    };
    
    internal static Remark RemarkOn147 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.7",
    };
    
    internal static Remark RemarkOn148 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.8",
    };
    
    internal static Remark RemarkOn149 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.9",
    };
    
    /// <summary>
    /// RemarkOn1410 stands for clause 1.4.10, not 1.4.1 followed by 0. Two-digit clause parts make
    /// the digit-joined names ambiguous, so check the Reference string to see which clause is
    /// meant.
    /// </summary>
    internal static Remark RemarkOn1410 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.4.10",
    };
    
    internal static Remark RemarkOn151 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.1",
    };
    
    internal static Remark RemarkOn152 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.2",
    };
    
    internal static Remark RemarkOn153 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.3",
    };
    
    internal static Remark RemarkOn154 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.4",
    };
    
    internal static Remark RemarkOn155 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.5",
    };
    
    internal static Remark RemarkOn156 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.6",
    };
    
    internal static Remark RemarkOn157 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.7",
    };
    
    internal static Remark RemarkOn158 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.5.8",
    };
    
    internal static Remark RemarkOn161 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.6.1",
    };
    
    internal static Remark RemarkOn162 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.6.2",
    };
    
    internal static Remark RemarkOn163 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.6.3",
    };
    
    internal static Remark RemarkOn171 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.7.1",
    };
    
    internal static Remark RemarkOn1711 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.7.1.1",
    };
    
    internal static Remark RemarkOn1712 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.7.1.2",
    };
    
    internal static Remark RemarkOn181 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.8.1",
    };
    
    internal static Remark RemarkOn182 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.8.2",
    };
    
    internal static Remark RemarkOn191 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.9.1",
    };
    
    internal static Remark RemarkOn192 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.9.2",
    };
    
    internal static Remark RemarkOn193 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.9.3",
    };
    
    internal static Remark RemarkOn1101 => new()
    {
        Statement = string.Empty,
        Reference = "ACI 318-19 1.10.1",
    };
}
