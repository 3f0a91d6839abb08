using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CourierApp.ProductService;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    public class ServerProductTests
    {
        private readonly ProductClient c = new ProductClient(ProductClient.EndpointConfiguration.wsHttpEndpoint);

        private async Task<ObservableCollection<ProductData>> Products(ProductFilterOptions filter, string userId = "") =>
            (await Call<GetProductsCompletedEventArgs>(h => c.GetProductsCompleted += h, () => c.GetProductsAsync(AppId, userId, filter, "S1", AppToken))).Result;

        [Fact]
        public async Task Products_of_a_category_include_its_subcategories_page_by_page()
        {
            var seen = new List<string>();
            for (int page = 0; ; page++)
            {
                var items = await Products(new ProductFilterOptions { Categories = new ObservableCollection<string> { "C1" }, Page = page, PageSize = 3 });
                if (items == null)
                    break;
                Assert.True(items.Count <= 3);
                seen.AddRange(items.Select(p => p.ProductId));
            }
            Assert.Equal(new[] { "P101", "P102", "P103", "P104", "P105", "P106", "P113" }, seen.OrderBy(x => x));
        }

        [Fact]
        public async Task Daily_deals_are_the_running_deals_sorted_by_ending_soon()
        {
            var items = await Products(new ProductFilterOptions { DailyDeals = true, SortDealEndingSoon = true, PageSize = 10 });
            Assert.Equal(new[] { "P102", "P110", "P101" }, items.Select(p => p.ProductId));
            Assert.All(items, p => Assert.True(p.DealActive && p.DealPrice < p.Price));
        }

        [Fact]
        public async Task Title_search_and_price_range_sorted_by_price()
        {
            var items = await Products(new ProductFilterOptions
            {
                ProductTitle = "cake", ProductPriceFrom = 450, SetProductPriceFromFilter = true, ProductPriceTo = 600, SetProductPriceToFilter = true,
                SortPriceHigh = true, PageSize = 10
            });
            // Chocolate Truffle (deal 520) and Eggless Pineapple (480; its deal has not started); Red Velvet's deal price is 610.
            Assert.Equal(new[] { "P101", "P103" }, items.Select(p => p.ProductId));
        }

        [Fact]
        public async Task Wishlist_marks_products_and_lists_them_until_removed()
        {
            var user = await NewUserAsync();
            await Call<AddToWishlistCompletedEventArgs>(h => c.AddToWishlistCompleted += h, () => c.AddToWishlistAsync(AppId, user.UserId, "P104", user.Token));
            var breads = await Products(new ProductFilterOptions { Categories = new ObservableCollection<string> { "C12" }, PageSize = 10 }, user.UserId);
            Assert.Equal(new[] { "P104" }, breads.Where(p => p.InWishList).Select(p => p.ProductId));
            var list = await Call<GetWishlistCompletedEventArgs>(h => c.GetWishlistCompleted += h, () => c.GetWishlistAsync(AppId, user.UserId, 0, user.Token));
            Assert.Equal("Whole Wheat Bread", Assert.Single(list.Result).ProductTitle);
            var removed = await Call<RemoveFromWishlistCompletedEventArgs>(h => c.RemoveFromWishlistCompleted += h, () => c.RemoveFromWishlistAsync(AppId, user.UserId, "P104", user.Token));
            Assert.True(removed.Result);
            list = await Call<GetWishlistCompletedEventArgs>(h => c.GetWishlistCompleted += h, () => c.GetWishlistAsync(AppId, user.UserId, 0, user.Token));
            Assert.Null(list.Result);
        }
    }
}
