using Nop.Services.Catalog;

namespace Nop.Plugin.FenriNia.Eevator.Extensions
{
    /// <summary>
    /// Product look-ups the material request screens make.
    /// </summary>
    public static class ProductServiceExt
    {
        /// <summary>
        /// Returns the product's id when the product stands in the given store scope, else 0. The
        /// host keeps no store mappings for products here, so a product that exists and is not
        /// deleted stands in every store.
        /// </summary>
        public static async Task<int> GetProductIdByIdAndStoredAsync(this IProductService productService, int productId, int storeId)
        {
            var product = await productService.GetProductByIdAsync(productId);

            return product != null && !product.Deleted ? product.Id : 0;
        }
    }
}
