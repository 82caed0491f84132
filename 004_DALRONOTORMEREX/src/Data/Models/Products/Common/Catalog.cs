/*
 * Holds a catalog number, description and integer quantity; both strings start empty, never null.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Common;

public class Catalog
{
    public string Number { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public int Quantity { get; set; }
}
