// Stand-in for the shop's SOAP back end: User.svc (accounts, sessions, OTPs, addresses).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using CourierApp.UserService;

namespace ShopServer
{
    public class UserService : IUser
    {
        public static readonly TimeSpan TokenLifetime = TimeSpan.FromDays(7);
        public static readonly TimeSpan OtpLifetime = TimeSpan.FromMinutes(10);
        private readonly ShopStore shop;

        public UserService(ShopStore shop) { this.shop = shop; }

        public string Signup(string appID, UserDetails userDetails, string appToken)
        {
            if (userDetails == null || string.IsNullOrWhiteSpace(userDetails.Password)
                || (string.IsNullOrWhiteSpace(userDetails.Phone) && string.IsNullOrWhiteSpace(userDetails.Email)))
                return null;
            lock (shop.Sync)
            {
                if (shop.Accounts.Any(a => ShopStore.Same(a.Phone, userDetails.Phone) || ShopStore.Same(a.Email, userDetails.Email)))
                    return "EXISTS";
                var account = new Account { Id = shop.NewId("U"), Name = userDetails.Name?.Trim(), Email = userDetails.Email?.Trim(), Phone = userDetails.Phone?.Trim() };
                account.SetPassword(userDetails.Password);
                shop.Accounts.Add(account);
                return account.Id;
            }
        }

        public UserToken Login(string appID, string userName, string password, string playerId, string ip, string appToken)
        {
            lock (shop.Sync)
            {
                var account = shop.Accounts.Where(a => ShopStore.Same(a.Phone, userName) || ShopStore.Same(a.Email, userName) || ShopStore.Same(a.Name, userName))
                    .FirstOrDefault(a => a.HasPassword(password));
                return account == null ? null : Open(account, playerId);
            }
        }

        public bool ChangePassword(string appID, string userId, string oldPassword, string newPassword, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null || string.IsNullOrEmpty(newPassword) || !account.HasPassword(oldPassword))
                    return false;
                account.SetPassword(newPassword);
                return true;
            }
        }

        public bool SendOTP(string appID, string userName, string appToken)
        {
            lock (shop.Sync)
            {
                var account = shop.FindUser(userName);
                if (account == null)
                    return false;
                account.Otp = RandomNumberGenerator.GetInt32(0, 10000).ToString("D4");
                account.OtpValidity = DateTime.Now + OtpLifetime;
                shop.Send(account, "your OTP is " + account.Otp);
                return true;
            }
        }

        public bool VerifyOTP(string appID, string userName, string otp, string appToken)
        {
            lock (shop.Sync)
                return OtpAccount(userName, otp) != null;
        }

        public bool ForgotPassword(string appID, string userName, string otp, string password, string appToken)
        {
            lock (shop.Sync)
            {
                var account = OtpAccount(userName, otp);
                if (account == null || string.IsNullOrEmpty(password))
                    return false;
                account.SetPassword(password);
                account.Otp = null;
                return true;
            }
        }

        public bool VerifyAccount(string appID, string userName, string otp, string appToken)
        {
            lock (shop.Sync)
            {
                var account = OtpAccount(userName, otp);
                if (account == null)
                    return false;
                account.Verified = true;
                account.Otp = null;
                return true;
            }
        }

        public bool Signout(string appID, string userId, string playerId, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null)
                    return false;
                shop.Sessions.Remove(token);
                if (!string.IsNullOrEmpty(playerId))
                    account.PlayerIds.Remove(playerId);
                return true;
            }
        }

        public bool SignoutEverywhere(string appID, string userId, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null)
                    return false;
                foreach (var key in shop.Sessions.Where(s => s.Value.UserId == userId).Select(s => s.Key).ToList())
                    shop.Sessions.Remove(key);
                account.PlayerIds.Clear();
                return true;
            }
        }

        public string AddUserAddress(string appID, string userId, UserAddress userAddress, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null || userAddress == null)
                    return null;
                return SaveAddress(account, userAddress.AddressId, userAddress.Street, userAddress.City, userAddress.State, userAddress.Country, userAddress.Pincode, userAddress.IsDefault);
            }
        }

        /// <summary>Adds a new address (no id) or updates a saved one; returns its id.</summary>
        public static string SaveAddress(Account account, string addressId, string street, string city, string state, string country, string pincode, bool isDefault)
        {
            var address = account.Addresses.FirstOrDefault(a => !string.IsNullOrEmpty(addressId) && a.AddressId == addressId);
            if (address == null)
            {
                address = new UserAddress { AddressId = account.Id + "-A" + (account.Addresses.Count + 1) };
                account.Addresses.Add(address);
            }
            address.Street = street;
            address.City = city;
            address.State = state;
            address.Country = country;
            address.Pincode = pincode;
            if (isDefault || account.Addresses.Count == 1)
                foreach (var a in account.Addresses)
                    a.IsDefault = a == address;
            return address.AddressId;
        }

        public ObservableCollection<UserAddress> GetAddresses(string appID, string userId, int page, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                if (account == null)
                    return null;
                return ShopStore.Result(ShopStore.Page(account.Addresses, page).Select(a => new UserAddress
                {
                    AddressId = a.AddressId, Street = a.Street, City = a.City, State = a.State, Country = a.Country, Pincode = a.Pincode, IsDefault = a.IsDefault
                }));
            }
        }

        public UserDetails GetUserDetails(string appID, string userId, string token)
        {
            lock (shop.Sync)
            {
                var account = shop.Authorize(userId, token);
                return account == null ? null : new UserDetails { Name = account.Name, Email = account.Email, Phone = account.Phone };
            }
        }

        public bool CheckOAuthUserIfExists(string appID, string oAuthUserId, string appToken)
        {
            lock (shop.Sync)
                return !string.IsNullOrEmpty(oAuthUserId) && shop.Accounts.Any(a => a.OAuthUserId == oAuthUserId);
        }

        public UserToken LoginWithFacebook(string appID, OAuthUserDetails oAuthUserDetails, string playerId, string appToken)
        {
            if (oAuthUserDetails == null || string.IsNullOrEmpty(oAuthUserDetails.UserId))
                return null;
            lock (shop.Sync)
            {
                var account = shop.Accounts.FirstOrDefault(a => a.OAuthUserId == oAuthUserDetails.UserId && a.OAuthProvider == oAuthUserDetails.OAuthProvider);
                if (account == null)
                {
                    // First use: link an account with the same phone or e-mail, or open a new one (it needs one of them).
                    account = shop.Accounts.FirstOrDefault(a => ShopStore.Same(a.Phone, oAuthUserDetails.Phone) || ShopStore.Same(a.Email, oAuthUserDetails.Email));
                    if (account == null)
                    {
                        if (string.IsNullOrWhiteSpace(oAuthUserDetails.Phone) && string.IsNullOrWhiteSpace(oAuthUserDetails.Email))
                            return null;
                        account = new Account { Id = shop.NewId("U"), Name = oAuthUserDetails.Name, Email = oAuthUserDetails.Email?.Trim(), Phone = oAuthUserDetails.Phone?.Trim(), Verified = true };
                        shop.Accounts.Add(account);
                    }
                    account.OAuthProvider = oAuthUserDetails.OAuthProvider;
                    account.OAuthUserId = oAuthUserDetails.UserId;
                }
                return Open(account, playerId);
            }
        }

        private UserToken Open(Account account, string playerId)
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
            var session = new Session { UserId = account.Id, PlayerId = playerId, Validity = DateTime.Now + TokenLifetime };
            shop.Sessions[token] = session;
            if (!string.IsNullOrEmpty(playerId))
                account.PlayerIds.Add(playerId);
            return new UserToken { UserId = account.Id, Token = token, Validity = session.Validity };
        }

        private Account OtpAccount(string userName, string otp)
        {
            var account = shop.FindUser(userName);
            if (account == null || account.Otp == null || account.OtpValidity < DateTime.Now || otp?.Trim() != account.Otp)
                return null;
            return account;
        }
    }
}
