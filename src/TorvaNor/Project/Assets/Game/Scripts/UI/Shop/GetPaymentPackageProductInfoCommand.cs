/*
 * Requests store product information for the injected packages. When IPaymentService answers, it
 * stores the returned packages in ShopModel, which then dispatches its update signal if any were
 * stored. The command is retained until the answer arrives.
 */
using com.elroria.ggLog;
using strange.extensions.command.impl;
using Core.Payment;

public class GetPaymentPackageProductInfoCommand : Command
{
    [Inject]
    public IGamePaymentPackage[] GamePaymentPackages {get;set;}

    [Inject]
    public ShopModel ShopModel {get;set;}
    
    [Inject]
    public IPaymentService PaymentService{get;set;}
    
    public override void Execute()
    {
        PaymentService.OnProductInfosReceived += OnProductInfosReceived;
        IGamePaymentPackage[] packages = GamePaymentPackages;
        PaymentService.GetProductInfos(packages);
        Retain();
    }

    private void OnProductInfosReceived(IGamePaymentPackage[] gamePaymentPackages)
    {
        // Unsubscribes first so the handler runs once per request; a null answer is logged and
        // leaves ShopModel unchanged.
        PaymentService.OnProductInfosReceived -= OnProductInfosReceived;
        if (gamePaymentPackages == null)
        {
            GGLog.Log("Core Payment did not pass a IGamePaymentPackage[]!", LogMessageType.NETWORK);
            Release();
            return;
        }

        ShopModel.AddPaymentPackages(gamePaymentPackages);

        Release();
    }
}
