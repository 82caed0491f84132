/*
 * Requires a product to expose a settable Catalog.
 */
namespace DALRONO.TORMEREX.Data.Models.Products.Common
{
	public interface IProduct
	{
		Catalog Catalog { get; set; }
	}
}
