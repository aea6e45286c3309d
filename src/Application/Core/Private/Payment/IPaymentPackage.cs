namespace Core.Payment
{
    /// <summary>
    /// A package that can be bought in a store
    /// </summary>
    public interface IPaymentPackage
    {
        string ProductIdentifier { get; }

        /// <summary>
        /// The setter allows store data to be attached after the package exists.
        /// </summary>
        IShopData ShopData { get; set; }
    }

    /// <summary>
    /// A package of the game together with its original store data
    /// </summary>
    public interface IGamePaymentPackage : IPaymentPackage
    {
        /// <summary>
        /// Keeps the original identifier and store data alongside the current ones, so both stay
        /// readable.
        /// </summary>
        string ProductIdentifierOriginal { get; }

        IShopData ShopDataOriginal { get; set; }
    }

    /// <summary>
    /// Store data of a package
    /// </summary>
    public interface IShopData
    {
        string PriceAsString { get; }

        string Title { get; }

        string Description { get; }

        string Currency { get; }
    }
}
