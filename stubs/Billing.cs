// Stand-in for Google Play billing: unpaid, no product details and no purchase goes through unless a test says so.
using System;
using System.Collections.Generic;

public class GoogleProductTemplate
{
    public string SKU;
    public string LocalizedPrice;
}

public class AndroidInventory
{
    List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

    public GoogleProductTemplate GetProductDetails(string sku) { return products.Find(p => p.SKU == sku); }

    // Test-only: makes the store know a product.
    public void AddProduct(GoogleProductTemplate product) { products.Add(product); }
}

public class AndroidInAppPurchaseManager
{
    public static AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();

    public AndroidInventory Inventory = new AndroidInventory();
    bool paying;

    public void Purchase(string sku, Action<bool> onResult) { onResult(paying); }

    // Test-only: lets purchases go through.
    public void SetPaying(bool value) { paying = value; }
}
