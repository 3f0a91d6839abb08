// Stand-in for the shop's SOAP back end: Location.svc (stores, opening hours, delivery areas).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CourierApp.LocationServices;

namespace ShopServer
{
    public class LocationService : ILocation
    {
        private readonly ShopStore shop;

        public LocationService(ShopStore shop) { this.shop = shop; }

        public ObservableCollection<StoreLocation> GetNearByStores(string appID, StoreLocation storeOptions, int page, string appToken)
        {
            var o = storeOptions ?? new StoreLocation();
            lock (shop.Sync)
            {
                IEnumerable<StoreSeed> stores = shop.Data.Stores.Where(s => Matches(s.City, o.City) && Matches(s.State, o.State)
                    && Matches(s.Country, o.Country) && Matches(s.Pincode, o.Pincode));
                if (!string.IsNullOrWhiteSpace(o.Street))
                {
                    string text = o.Street.Trim();
                    stores = stores.Where(s => new[] { s.Name, s.Street, s.City, s.Pincode }.Any(v => v != null && v.Contains(text, StringComparison.OrdinalIgnoreCase)));
                }
                return ShopStore.Result(ShopStore.Page(stores, page).Select(Location));
            }
        }

        public bool GetStoreStatus(string appID, string locationId, string appToken)
        {
            lock (shop.Sync)
            {
                var s = shop.Store(locationId);
                return s != null && IsOpen(s, DateTime.Now);
            }
        }

        /// <summary>Open at that time: active, and the time falls within that day's working hours.</summary>
        public static bool IsOpen(StoreSeed s, DateTime when) =>
            s.Active && s.Hours.Any(h => h.Day == when.DayOfWeek && h.From <= when.TimeOfDay && when.TimeOfDay <= h.To);

        public StoreLocation GetStoreDetails(string appID, string locationId, double latitude, double longitude, string appToken)
        {
            lock (shop.Sync)
            {
                var s = shop.Store(locationId);
                return s == null ? null : Location(s);
            }
        }

        public ObservableCollection<DeliveryArea> GetStoreDeliveryAreas(string appID, string locationId, string area, string appToken)
        {
            lock (shop.Sync)
            {
                var s = shop.Store(locationId);
                if (s == null)
                    return null;
                return ShopStore.Result(s.Areas.Where(a => string.IsNullOrWhiteSpace(area) || a.Area.Contains(area.Trim(), StringComparison.OrdinalIgnoreCase))
                    .Select(a => new DeliveryArea { Id = a.Id, Area = a.Area, DeliveryCharge = a.DeliveryCharge }));
            }
        }

        public double GetDeliveryCharge(string appID, string locationId, string areaId, string appToken)
        {
            lock (shop.Sync)
                return shop.Store(locationId)?.Areas.FirstOrDefault(a => a.Id == areaId)?.DeliveryCharge ?? 0;
        }

        private static bool Matches(string value, string wanted) => string.IsNullOrWhiteSpace(wanted) || ShopStore.Same(value, wanted);

        private static StoreLocation Location(StoreSeed s) => new StoreLocation
        {
            LocationID = s.Id, LocaionName = s.Name, Street = s.Street, City = s.City, State = s.State, Country = s.Country,
            Pincode = s.Pincode, Latitude = s.Latitude, Longitude = s.Longitude, Active = s.Active, DeliveryRadius = s.DeliveryRadius,
            WorkingDays = new ObservableCollection<StoreWorkingDay>(s.Hours.Select(h => new StoreWorkingDay
            {
                WorkingDay = h.Day, FromTime = DateTime.Today + h.From, ToTime = DateTime.Today + h.To
            }))
        };
    }
}
