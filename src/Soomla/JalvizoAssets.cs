/*
 * Declares the Soomla store contents: no currencies, goods, currency packs or categories, only
 * five non-consumable items bought through the market at 0.99 each, a no-ads item and four
 * colours.
 */
using Soomla.Store;

namespace Soomla
{
    public class JalvizoAssets : IStoreAssets
    {

        public JalvizoAssets()
        {
        }

        /// <summary>
        /// The asset version is fixed at 0.
        /// </summary>
        public int GetVersion()
        {
            return 0;
        }

        public VirtualCurrency[] GetCurrencies()
        {
            return new VirtualCurrency[] { };
        }

        public VirtualGood[] GetGoods()
        {
            return new VirtualGood[] { };
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            return new VirtualCurrencyPack[] { };
        }

        public VirtualCategory[] GetCategories()
        {
            return new VirtualCategory[] { };
        }

        public NonConsumableItem[] GetNonConsumableItems()
        {
            // Each call builds a new array around the same static item objects, which are
            // initialized before the class is first used.
            return new NonConsumableItem[] { NO_ADDS_NONCONS, GREEN, RED, PURPLE, BROWN};
        }

        /// <summary>
        /// These are the product ids handed to each MarketItem for the market purchase.
        /// </summary>
        public const string NO_ADDS_NONCONS_PRODUCT_ID = "no_ads";

        public const string GREEN_PRODUCT_ID = "green";
        public const string RED_PRODUCT_ID = "red";
        public const string PURPLE_PRODUCT_ID = "purple";
        public const string BROWN_PRODUCT_ID = "brown";

        /// <summary>
        /// No Ads passes its product id both as the item's third argument and to its MarketItem.
        /// </summary>
        public static NonConsumableItem NO_ADDS_NONCONS = new NonConsumableItem(
            "No Ads",
            "Test purchase of MANAGED item.",
            NO_ADDS_NONCONS_PRODUCT_ID,
            new PurchaseWithMarket(new MarketItem(NO_ADDS_NONCONS_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)))
        {
        };


        /// <summary>
        /// The colour items instead pass a capitalized name such as "Green" as the third argument
        /// and the lowercase constant only to the MarketItem.
        /// </summary>
        public static NonConsumableItem GREEN = new NonConsumableItem(
            "Green Colour",
            "Test purchase of MANAGED item.",
            "Green",
            new PurchaseWithMarket(new MarketItem(GREEN_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)))
        { };



        public static NonConsumableItem BROWN = new NonConsumableItem(
            "Brown Colour",
            "Test purchase of MANAGED item.",
            "Brown",
            new PurchaseWithMarket(new MarketItem(BROWN_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)))
        { };



        public static NonConsumableItem RED = new NonConsumableItem(
            "Red Colour",
            "Test purchase of MANAGED item.",
            "Red",
            new PurchaseWithMarket(new MarketItem(RED_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)))
        { };



        public static NonConsumableItem PURPLE = new NonConsumableItem(
            "Purple Colour",
            "Test purchase of MANAGED item.",
            "Purple",
            new PurchaseWithMarket(new MarketItem(PURPLE_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)))
        { };

        
    }
}
