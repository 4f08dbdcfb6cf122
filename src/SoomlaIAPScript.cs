using Soomla.Store;

// The store's assets: the lifetime product that unlocks every vehicle.
public class SoomlaIAPScript : IStoreAssets {

	public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads_lifetime";
}
