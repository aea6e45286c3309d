using System;
using System.Collections;
using System.Collections.Generic;
using Core.Commons.Util;
using Core.Logging;
using Core.Net;
using SilentOrbit;
using SilentOrbit.ProtocolBuffers;
using Com.Quabeto.Core.Protocol.Payment.Mobile;


namespace Core.Payment {

	/// <summary>
	/// Handles the logic for processing messages relating to the payment process.
	/// 
	/// Used to send and receive messages relating to VPR, FTA and OTL.
	/// </summary>
	public class NetworkController
	{
		private static ICoreLogger _logger = CoreLoggerFactory.GetLogger<NetworkController>();
		
		private ISocketService _socketService;
		private IPaymentServiceInternal _paymentService;
		private NetworkSettings _settings;
        /// <summary>
        /// Pending requests are kept in send order. Only the first entry is matched against
        /// incoming messages, so replies are expected in the same order as their requests.
        /// </summary>
        private List<MessageResponseHandlers> _responseQueue = new List<MessageResponseHandlers>();

        /// <summary>
        /// Creates a new NetworkController.
        /// </summary>
        /// <param name="socketService">The socket service to listen to or send messages on.</param>
        /// <param name="paymentService">The payment service to update with responses.</param>
        public NetworkController(ISocketService socketService, IPaymentServiceInternal paymentService)
        {
            _socketService = socketService;
            _paymentService = paymentService;
            addPaymentListeners();
        }

        /// <summary>
        /// Finishes the initialisation of the network controller.
        /// 
        /// Should be called once the core network is built.
        /// </summary>
        /// <param name="networkSettings">The settings used to connect to the correct payment controller on the backend.</param>
        public void Setup(NetworkSettings networkSettings)
        {
            _settings = networkSettings;
        }

        /// <summary>
        /// Adds the necessary listeners so that the controller can respond to payment service events
        /// </summary>
        private void addPaymentListeners()
        {
            _logger.Debug("Adding payment listeners");
            _paymentService.OnVerifyPurchase += _paymentService_OnVerifyPurchase;
            _paymentService.OnFinishTransaction += _paymentService_OnFinishTransaction;
            _paymentService.OnRequestOTL += _paymentService_OnRequestOTL;
        }

		/// <summary>
		/// Called in response to a request for a list of open transactions due to a Receipt verification failure.
		/// Sends particulars of the receipt.
		/// </summary>
		/// <param name="storeId">Store id.</param>
        private void _paymentService_OnRequestOTL(string storeId)
		{
            _logger.Info(string.Format("Requesting OTL: {0}", storeId));
            // Setup must have run first. SetOTL constrains the types to new() and IOTLRequest, so
            // CreateInstance and the cast succeed.
            IOTLRequest otlRequest = Activator.CreateInstance(_settings.OtlRequestType) as IOTLRequest; // any platform is OK, so long as the correct store id is given
            otlRequest.Store = storeId;
            BinaryServerCommand command = new BinaryServerCommand(_settings.OtlCommandId, otlRequest.ToBytes());

            MessageResponseHandlers handler = new MessageResponseHandlers();
            // The expected reply is queued before sending, so a response that arrives immediately
            // still finds a handler waiting.
            handler.Handlers.Add(_settings.OtlCommandId, waitForOTLResponse);
            AddPendingResponse(handler);

            _socketService.Send(command);
		}

        /// <summary>
        /// Called to receive the message, containing the open transactions, from the server.
        /// </summary>
        /// <param name="msg">The OTL message to receive</param>
		private void waitForOTLResponse(BinaryServerCommand msg)
		{
            _logger.Info("OTL response received");
            _socketService.OnMessageReceivedHandler -= waitForOTLResponse;
            IOTLResponse response = Activator.CreateInstance(_settings.OtlResponseType) as IOTLResponse;
            response.ToObject(msg.Payload);

            // Parse returns null when no transactions are listed, and that null is passed on to
            // CloseOpenTransactions.
            OpenTransactionVO[] transactions = OpenTransactionsParser.Parse(response.Transactions);
			
            _paymentService.CloseOpenTransactions(transactions);

            RemoveHandlerFromCurrentResponse(_settings.VppCommandId);
		}

		/// <summary>
		/// Calls upon the server to finish a purchased transaction.
		/// </summary>
		/// <param name="storeId">Store id.</param>
		/// <param name="transactionOrderId">Transaction order id.</param>
        private void _paymentService_OnFinishTransaction(string storeId, string transactionOrderId)
		{
            _logger.Info(string.Format("Finishing transaction: {0} - {1}", storeId, transactionOrderId));
            IFTARequest ftaRequest = Activator.CreateInstance(_settings.FtaRequestType) as IFTARequest;
            ftaRequest.Store = storeId;
            ftaRequest.TransactionId = transactionOrderId;
            // FTA registers no reply handler; the request is sent and nothing is queued.
            BinaryServerCommand command = new BinaryServerCommand(_settings.FtaCommandId, ftaRequest.ToBytes());

            _socketService.Send(command);
        }

		/// <summary>
		/// Calls upon the server to verify that a purchase has taken place by sending the transaction's receipt.
		/// </summary>
		/// <param name="storeId">Store identifier.</param>
		/// <param name="receipt">Receipt.</param>
        private void _paymentService_OnVerifyPurchase(string storeId, string receipt)
		{
            _logger.Info(string.Format("Verifying transaction: {0}", storeId));
            IVPPRequest vppRequest = Activator.CreateInstance(_settings.VppRequestType) as IVPPRequest;
            vppRequest.Store = storeId;
            vppRequest.Receipt = receipt;
            BinaryServerCommand command = new BinaryServerCommand(_settings.VppCommandId, vppRequest.ToBytes());

            MessageResponseHandlers handler = new MessageResponseHandlers();
            handler.Handlers.Add(_settings.VppCommandId, waitForVPPResponse);
            // A verification request can be followed by an OTL reply, so both command IDs are
            // awaited under one queue entry.
            handler.Handlers.Add(_settings.OtlCommandId, waitForOTLResponse);

            AddPendingResponse(handler);

            _socketService.Send(command);
        }

		/// <summary>
		/// Called to receive the message from the server indicating if any receipt was verified.
		/// </summary>
		/// <param name="msg">The receipt verification message.</param>
        private void waitForVPPResponse(BinaryServerCommand msg)
		{
			IVPPResponse response = Activator.CreateInstance(_settings.VppResponseType) as IVPPResponse;
            response.ToObject(msg.Payload);

            _logger.Info(string.Format("Received VPP response response: {0}, PHPResponse: {1}", response.ResponseCode, response.PHPResponse));

            // PHPResponse must be an integer string. int.Parse throws on null or non-numeric text.
            int phpStatus = int.Parse(response.PHPResponse);
            // Only non-OK codes reach the payment service. An OK response makes no call here.
            if (response.ResponseCode != _settings.VppCommandOk)
            {
                // -1 is reported to the payment service as a success, with its error text.
                if (phpStatus == -1) // -1 Already completed
                {
                    _paymentService.ReceiptVerifiactionReceived(true, phpStatus, GetPhpErrorMessage(phpStatus));
                }
                else if (phpStatus == -43) // -43 TransactionNotVerified
                {
                    // The response from the server which tells us the transaction wasn't completed as yet (amazon, paypal).
                    // Wait for the FTA or OTA to follow, which doesn't call OnReceiptVerificationFailed (central handles the error message).
                    _paymentService.ReceiptVerifiactionReceived(false, phpStatus, GetPhpErrorMessage(phpStatus));
                }
                else
                {
                    // For any other failure no OTL reply is awaited, so the OTL handler is dropped
                    // and the entry can leave the queue.
                    _paymentService.ReceiptVerifiactionReceived(false, phpStatus, GetPhpErrorMessage(phpStatus));
                    RemoveHandlerFromCurrentResponse(_settings.OtlCommandId);
                }
			}
		}

        /// <summary>
        /// Codes not listed here map to "UnknownError".
        /// </summary>
        private string GetPhpErrorMessage(int errorCode)
        {
            switch (errorCode)
            {
                case -1:
                    return "AlreadyCompleted";
                case -7:
                    return "BadChecksum";
                case -15:
                    return @"NotAvailable";
                case -22:
                    return @"BadParameters";
                case -24:
                    return @"CouldntAuthenticate";
                case -43:
                    return @"TransactionNotVerified";
                default:
                    return @"UnknownError";
            }
        }

        private void AddPendingResponse(MessageResponseHandlers responseHandlers)
        {
            // The socket subscription is added only when the queue goes from empty to non-empty,
            // so the handler is attached once.
            if (_responseQueue.Count == 0)
            {
                _logger.Debug("Not waiting for anything yet, adding handler");
                _socketService.OnMessageReceivedHandler += _socketService_OnMessageReceivedHandler;
            }

            _responseQueue.Add(responseHandlers);
        }

        private void RemoveHandlerFromCurrentResponse(int commandId)
        {
            // The queue must be non-empty, and only its head entry is touched.
            MessageResponseHandlers currentResponses = _responseQueue[0];
            if (currentResponses.Handlers.ContainsKey(commandId))
            {
                currentResponses.Handlers.Remove(commandId);
            }

            // An entry leaves the queue once its last handler is removed, and the socket
            // subscription ends when the queue is empty.
            TryRemoveFromQueue(currentResponses);
            TryStopReceiving();
        }

        private void TryRemoveFromQueue(MessageResponseHandlers responseHandlers)
        {
            if (responseHandlers.Handlers.Count == 0)
            {
                _responseQueue.Remove(responseHandlers);
            }
        }

        private void TryStopReceiving()
        {
            if (_responseQueue.Count == 0)
            {
                _logger.Debug("Received everything I was waiting for, removing handler");
                _socketService.OnMessageReceivedHandler -= _socketService_OnMessageReceivedHandler;
            }
        }

        private void _socketService_OnMessageReceivedHandler(BinaryServerCommand msg)
        {
            _logger.Debug("Message received - response queue.lengt: " + _responseQueue.Count);
            // Messages that arrive with nothing pending are ignored.
            if(_responseQueue.Count == 0)
            {
                return;
            }

            MessageResponseHandlers currentResponses = _responseQueue[0];
            // A message whose command ID is not awaited by the head entry is dropped, even if a
            // later entry awaits it.
            if (currentResponses.Handlers.ContainsKey(msg.CommandID))
            {
                currentResponses.Handlers[msg.CommandID].Invoke(msg);
                RemoveHandlerFromCurrentResponse(msg.CommandID);
            }
        }

		/// <summary>
		/// Cleans up the controller from any transactions it had been processing.
		/// </summary>
	    public void Dispose()
		{
            // After Dispose these fields are null, so no other method may be called on this
            // controller.
            _socketService.OnMessageReceivedHandler -= _socketService_OnMessageReceivedHandler;
            _socketService = null;

            _paymentService.OnVerifyPurchase -= _paymentService_OnVerifyPurchase;
            _paymentService.OnFinishTransaction -= _paymentService_OnFinishTransaction;
            _paymentService.OnRequestOTL -= _paymentService_OnRequestOTL;
            _paymentService = null;

            _responseQueue = null;
		}

        private class MessageResponseHandlers
        {
            public readonly Dictionary<int, Action<BinaryServerCommand>> Handlers = new Dictionary<int, Action<BinaryServerCommand>>();
        }
    }

    /// <summary>
    /// Contains all configuration settings necessary for connecting to the backend payment controller.
    /// </summary>
    public class NetworkSettings
    {
        /// <summary>
        /// Creates a new network setting
        /// </summary>
        public NetworkSettings()
        {
            // Both OK codes default to 0 unless SetOkResponseCodes changes them.
            OtlCommandOk = 0;
            VppCommandOk = 0;
        }

        /// <summary>
        /// Sets the request and response type for Open Transactions, including the command type to listen for.
        /// </summary>
        public System.Type OtlRequestType { get; private set; }
        public System.Type OtlResponseType { get; private set; }
        public int OtlCommandId { get; private set; }
        public int OtlCommandOk { get; private set; }

        /// <summary>
        /// Sets the request type for Finish Transactions, including the command type to listen for.
        /// </summary>
        public System.Type FtaRequestType { get; private set; }
        public int FtaCommandId { get; private set; }

        /// <summary>
        /// Sets the request and response type for Verify Purchase, including the command type to listen for and which response code is considered okay.
        /// </summary>
        public System.Type VppRequestType { get; private set; }
        public System.Type VppResponseType { get; private set; }
        public int VppCommandId { get; private set; }
        public int VppCommandOk { get; private set; }

        /// <summary>
        /// Sets which response codes define a successful response for OTL and VPP.
        /// </summary>
        /// <param name="otl">The number representing the OTL success response.</param>
        /// <param name="vpp">The number representing the VPP success response.</param>
        public void SetOkResponseCodes(int otl, int vpp)
        {
            OtlCommandOk = otl;
            VppCommandOk = vpp;
        }

        /// <summary>
        /// Configures the network controller to send/resolve the message types used for open transactions.
        /// </summary>
        /// <param name="commandId">The ID of the response used to contain open transactions.</param>
        /// <typeparam name="T">The message type used to request open transactions.</typeparam>
        /// <typeparam name="U">The message type to be received should the open transactions be found.</typeparam>
        public void SetOTL<T, U>(int commandId) where T : IOTLRequest, new() where U : IOTLResponse, new()
        {
            OtlRequestType = typeof(T);
            OtlResponseType = typeof(U);
            OtlCommandId = commandId;
        }

        /// <summary>
        /// Uses the protocol's OpenTransactionList request and response messages.
        /// </summary>
        public void SetOTL(int commandId)
        {
            SetOTL<OpenTransactionListRequestMsg, OpenTransactionListResponseMsg>(commandId);
        }

        /// <summary>
        /// Configures the network controller to respond to finish transaction messages.
        /// </summary>
        /// <param name="commandId">The ID of the response containing the order ID to finalise.</param>
        /// <typeparam name="T">The message type to be received when a transaction has been completed.</typeparam>
        public void SetFTA<T>(int commandId) where T : IFTARequest, new()
        {
			FtaRequestType = typeof(T);
            FtaCommandId = commandId;
        }

		public void SetFTA(int commandId)
		{
			// Uses the protocol's FinishTransation request message.
			SetFTA<FinishTransationRequestMsg>(commandId);
		}

        /// <summary>
        /// Configures the network controller to send and receive messages related to transation verification.
        /// </summary>
        /// <param name="commandId">The ID of the response to listen for when a receipt has been verified.</param>
        /// <typeparam name="T">The message type used to verify a receipt.</typeparam>
        /// <typeparam name="U">The message type to be received when a valid receipt is found.</typeparam>
        public void SetVPP<T, U>(int commandId) where T : IVPPRequest, new() where U : IVPPResponse, new() 
        {
            VppRequestType = typeof(T);
            VppResponseType = typeof(U);
            VppCommandId = commandId;
        }

		public void SetVPP(int commandId)
		{
			// Uses the protocol's VerifyPaymentReceipt request and response messages.
			SetVPP<VerifyPaymentReceiptRequestMsg, VerifyPaymentReceiptResponseMsg>(commandId);
		}
    }

	/// <summary>
	/// Required to parse the open transactions sent by the server under OTL, for any particular purchase.
	/// </summary>
    public static class OpenTransactionsParser
    {
        public static OpenTransactionVO[] Parse(string json)
        {
            // Expects a top-level object with a "TL" array. A missing object or key yields null,
            // and a "TL" that is not an array throws on the cast.
            Hashtable openTransactions = JSON.JsonDecode(json) as Hashtable;
            if(openTransactions == null || openTransactions["TL"] == null)
            {
                return null;
            }
            object[] objects = ((ArrayList)openTransactions["TL"]).ToArray();
            return Parse(objects);
        }

        public static OpenTransactionVO[] Parse(object[] objects)
        {
            // Empty input yields null rather than an empty array.
            if(objects == null || objects.Length == 0)
            {
                return null;
            }

            OpenTransactionVO[] transactions = new OpenTransactionVO[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                object obj = objects[i];
                Hashtable item = obj as Hashtable;
                // Entries that are not objects leave a null slot at their index, so the result can
                // contain nulls.
                if (item != null)
                {
                    // Each object needs both "N" and "ID". A missing key returns null from the
                    // Hashtable, and ToString then throws.
                    OpenTransactionVO trans = new OpenTransactionVO(item["N"].ToString(), item["ID"].ToString());
                    transactions[i] = trans;
                }
            }

            return transactions;
        }

        public static OpenTransactionVO[] Parse(List<string> jsonStrings)
        {
            // Each string is decoded separately and the results are parsed as one array. For
            // example, three strings produce a three-element result.
            List<object> objects = new List<object>(jsonStrings.Count);
            for (int i = 0; i < jsonStrings.Count; i++)
            {
                string jsonString = jsonStrings[i];
                object obj = JSON.JsonDecode(jsonString);
                    
                objects.Add(obj);
            }

            OpenTransactionVO[] res = Parse(objects.ToArray());

            return res;
        }
    }
}
