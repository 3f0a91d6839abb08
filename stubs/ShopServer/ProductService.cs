// Stand-in for the shop's SOAP back end: Product.svc (catalogue, home rows, banners, wishlist).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CourierApp.ProductService;

namespace ShopServer
{
    public class ProductService : IProduct
    {
        private readonly ShopStore shop;

        public ProductService(ShopStore shop) { this.shop = shop; }

        public ProductDetails GetProductDetails(string appID, string userId, string productId, string locationId, string appToken)
        {
            lock (shop.Sync)
            {
                var p = shop.Product(productId);
                if (p == null)
                    return null;
                p.Views++;
                return new ProductDetails
                {
                    ProductId = p.Id, Title = p.Title, ProductSku = p.Sku, Description = p.Description, Price = p.Price,
                    SpecialPrice = DealActive(p) ? p.SpecialPrice : 0, DealActive = DealActive(p), DealEndingOn = DealEnd(p), Rating = p.Rating,
                    Eggmark = p.Eggmark, ShowEggmark = p.ShowEggmark,
                    Images = new ObservableCollection<Media>(p.Images),
                    Attributes = new ObservableCollection<ProductAttribute>(p.Attributes),
                    CustomFields = new ObservableCollection<ProductCustomField>(p.CustomFields)
                };
            }
        }

        public bool AddToWishlist(string appID, string userId, string productId, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null || shop.Product(productId) == null)
                    return false;
                account.Wishlist.Remove(productId);
                account.Wishlist.Insert(0, productId);
                return true;
            }
        }

        public bool RemoveFromWishlist(string appID, string userId, string productId, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                return account != null && account.Wishlist.Remove(productId);
            }
        }

        public ObservableCollection<ProductData> GetWishlist(string appID, string userId, int page, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null)
                    return null;
                return ShopStore.Result(ShopStore.Page(account.Wishlist, page).Select(shop.Product).Where(p => p != null).Select(p => Data(p, true)));
            }
        }

        public ObservableCollection<ProductCategory> GetCategories(string appID, int page, int pageSize, string appToken)
        {
            lock (shop.Sync)
                return ShopStore.Result(ShopStore.Page(shop.Data.Categories, page, pageSize > 0 ? pageSize : ShopStore.PageSize).Select(c => new ProductCategory
                {
                    Id = c.Id, Name = c.Name, Image = c.Image, ParentCategoryId = c.ParentCategoryId, Description = c.Description
                }));
        }

        public ObservableCollection<KeyDictionary> GetMainScreenProductListNames(string appID, string appToken)
        {
            lock (shop.Sync)
                return ShopStore.Result(shop.Data.MainScreenLists.Select(k => new KeyDictionary { Id = k.Id, Name = k.Name }));
        }

        public ObservableCollection<AppBanner> GetAppBanners(string appID, string appToken)
        {
            lock (shop.Sync)
                return ShopStore.Result(shop.Data.Banners.Select(b => new AppBanner
                {
                    AppBannerMedia = new Media { MediaType = "image", MediaURL = b.Image, ThumbnailURL = b.Image },
                    TargetType = b.TargetType, TargetId = b.TargetId
                }));
        }

        public ObservableCollection<ProductData> GetProducts(string appID, string userId, ProductFilterOptions filterOptions, string locationId, string appToken)
        {
            var f = filterOptions ?? new ProductFilterOptions();
            lock (shop.Sync)
            {
                IEnumerable<ProductSeed> products = shop.Data.Products.Where(p => string.IsNullOrEmpty(locationId) || p.Locations.Count == 0 || p.Locations.Contains(locationId));
                // A store page with no category chosen sends its empty choice in the list: that names no category.
                if (f.Categories != null && f.Categories.Any(c => !string.IsNullOrEmpty(c)))
                {
                    var wanted = WithSubcategories(f.Categories);
                    products = products.Where(p => p.Categories.Any(wanted.Contains));
                }
                if (!string.IsNullOrWhiteSpace(f.ProductTitle))
                    products = products.Where(p => p.Title.Contains(f.ProductTitle.Trim(), StringComparison.OrdinalIgnoreCase));
                if (f.DailyDeals)
                    products = products.Where(DealActive);
                if (f.SetProductPriceFromFilter)
                    products = products.Where(p => PriceNow(p) >= f.ProductPriceFrom);
                if (f.SetProductPriceToFilter)
                    products = products.Where(p => PriceNow(p) <= f.ProductPriceTo);
                if (f.Eggmark)
                    products = products.Where(p => p.Eggmark);
                products = Sort(products, f);
                var account = shop.Accounts.FirstOrDefault(a => a.Id == userId);
                return ShopStore.Result(ShopStore.Page(products, f.Page, f.PageSize > 0 ? f.PageSize : ShopStore.PageSize)
                    .Select(p => Data(p, account != null && account.Wishlist.Contains(p.Id))));
            }
        }

        private IEnumerable<ProductSeed> Sort(IEnumerable<ProductSeed> products, ProductFilterOptions f)
        {
            if (f.SortNewProducts) return products.OrderBy(p => p.AddedDaysAgo);
            if (f.SortMostViewedProducts) return products.OrderByDescending(p => p.Views);
            if (f.SortMostPurchasedProducts) return products.OrderByDescending(p => p.Purchases);
            if (f.SortByRating) return products.OrderByDescending(p => p.Rating);
            if (f.SortDealEndingSoon) return products.OrderBy(p => DealActive(p) ? DealEnd(p) : DateTime.MaxValue);
            if (f.SortDealStartedSoon) return products.OrderByDescending(p => DealActive(p) ? DealStart(p) : DateTime.MinValue);
            if (f.SortPriceHigh) return products.OrderByDescending(PriceNow);
            if (f.SortPriceLow) return products.OrderBy(PriceNow);
            if (f.SortProductTitleAscending) return products.OrderBy(p => p.Title, StringComparer.OrdinalIgnoreCase);
            if (f.SortProductTitleDescending) return products.OrderByDescending(p => p.Title, StringComparer.OrdinalIgnoreCase);
            return products;
        }

        private HashSet<string> WithSubcategories(IEnumerable<string> ids)
        {
            var set = new HashSet<string>(ids.Where(i => !string.IsNullOrEmpty(i)));
            bool grew = true;
            while (grew)
                grew = shop.Data.Categories.Where(c => c.ParentCategoryId != null && set.Contains(c.ParentCategoryId)).Count(c => set.Add(c.Id)) > 0;
            return set;
        }

        private ProductData Data(ProductSeed p, bool inWishList) => new ProductData
        {
            ProductId = p.Id, ProductTitle = p.Title, Price = p.Price, Rating = p.Rating, InWishList = inWishList,
            ThumbnailImage = p.Images.Select(i => i.ThumbnailURL ?? i.MediaURL).FirstOrDefault(),
            DealActive = DealActive(p), DealPrice = p.SpecialPrice, DealStartDate = DealStart(p), DealEndDate = DealEnd(p)
        };

        private DateTime DealStart(ProductSeed p) => p.DealStartHours.HasValue ? shop.Started.AddHours(p.DealStartHours.Value) : DateTime.MinValue;

        private DateTime DealEnd(ProductSeed p) => p.DealEndHours.HasValue ? shop.Started.AddHours(p.DealEndHours.Value) : DateTime.MinValue;

        private bool DealActive(ProductSeed p) => p.SpecialPrice > 0 && DealStart(p) <= DateTime.Now && DateTime.Now <= DealEnd(p);

        /// <summary>What the product costs now: its deal price while the deal runs.</summary>
        public double PriceNow(ProductSeed p) => DealActive(p) ? p.SpecialPrice : p.Price;
    }
}
