/*
 * Wraps a native store product. Title, description, identifier and price are fetched from native
 * code on each read, and priceLocale is wrapped through _ObjectCache. localizedPrice combines the
 * price and its locale into a display string.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	public class SKProduct : NSObject {
		
		/// <summary>
		/// Builds a new NSNumberFormatter on every read, sets the currency style and the product's
		/// own price locale, then formats the price. For example, a price of 0.99 is converted to
		/// the double 0.99 and written with that locale's currency conventions. Each call makes two
		/// native reads, price and priceLocale.
		/// </summary>
		public string localizedPrice
		{
			get
			{
					NSNumberFormatter formatter = new NSNumberFormatter();
					formatter.SetNumberStyle(NSNumberFormatterStyle.Currency);
					formatter.SetLocale(this.priceLocale);
					return formatter.String((double)this.price);
			}
		}
		static SKProduct () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKProduct_get_localizedDescription (string objUuid);
		public virtual string localizedDescription {
			get {
				return UP_SKProduct_get_localizedDescription (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKProduct_get_localizedTitle (string objUuid);
		public virtual string localizedTitle {
			get {
				return UP_SKProduct_get_localizedTitle (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern decimal UP_SKProduct_get_price (string objUuid);
		public virtual decimal price {
			get {
				return UP_SKProduct_get_price (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKProduct_get_priceLocale (string objUuid);
		public virtual NSLocale priceLocale {
			get {
				string handle = UP_SKProduct_get_priceLocale (base.Uuid);
				return _ObjectCache._Create (typeof(NSLocale), handle) as NSLocale;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKProduct_get_productIdentifier (string objUuid);
		public virtual string productIdentifier {
			get {
				return UP_SKProduct_get_productIdentifier (base.Uuid);
			}
		}
	}
}
