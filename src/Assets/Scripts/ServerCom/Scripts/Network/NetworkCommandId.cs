using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

// The core command ids under the names the payment and offline batch requesters use.
public enum NetworkCommandId
{
    AutoRegister = (int)CoreCommands.AUTOREGISTER,
    GetPayment = (int)CoreCommands.GET_PAYMENT,
    MobilePackageList = (int)CoreCommands.MOBILE_PAY_REQUEST_PACKAGE,
}
