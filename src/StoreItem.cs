/// <summary>
/// Store items, with NULL as the last member rather than the zero default.
/// </summary>
public enum StoreItem {
	minipack,
	smallpack,
	mediumpack,
	bigpack,
	megapack,
	supermegapack,
	remove_ads,
	remove_ads_offer,
	starter_pack,
	vip_subscription,
	starter_no_discount,
	NULL
}
