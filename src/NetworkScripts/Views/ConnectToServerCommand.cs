/*
 * Startup command that first initialises the network data model and then starts it.
 */
using System.Net.Sockets;
using UnityEngine;
using Facebook.Unity;

internal class ConnectToServerCommand : BaseStartupCommand
{
    [Inject]
    public INetworkDataModel NetworkDataModel { get; set; }

    public override void Execute()
    {
        Name = "ConnectToServerCommand";
        base.Execute();

        //init network handler here
        NetworkDataModel.Init ();
        NetworkDataModel.Start();
    }
}
