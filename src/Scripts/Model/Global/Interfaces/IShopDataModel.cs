/// <summary>
/// Shop data with an initialization call and a call that opens the shop.
/// </summary>
public interface IShopDataModel {

    void OpenShop();
    void Init();
}
