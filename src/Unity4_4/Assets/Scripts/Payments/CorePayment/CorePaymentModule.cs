using UnityEngine;
using Core.Commons.Modularity;
using Core.Logging;
using Core.Net;

namespace Core.Payment
{
    /// <summary>
    /// Installs the in-app purchase logic into the game.
    /// 
    /// This module provides an <see cref="IPaymentService"/> for the provider environment.
    /// It requires an <see cref="ICoreNetworkingModule"/> to be installed prior to its own installment.
    /// 
    /// Use the <see cref="SetNetworkSettings"/> method to configure how this module should 
    /// connect to a backend for its transaction auditing properties.
    /// </summary>
    public class CorePaymentModule : CoreModule 
    {
        private PaymentService _service;
        private NetworkSettings _networkSettings;
        private NetworkController _networkController;
        private GameObject listener;

        private static readonly string GOOGLE_PLAY_LISTENER_NAME = "CorePaymentsGooglePlay";

		/// <summary>
		/// Machine-readable version of module for compatibility checking.
		/// </summary>
		public static readonly ModuleVersion Version = new ModuleVersion {
			Major = 2,
			Minor = 6,
			Bugfix = 2,
			Compatibility = ModuleCompatibility.BAMBI
		};

        private Core.Logging.ICoreLogger _logger = CoreLoggerFactory.GetLogger<CorePaymentModule>();

        /// <summary>
        /// The flag is static, so the single-instance rule applies across all module objects. Only
        /// OnDestroy clears it.
        /// </summary>
        private static bool isCreated = false;

        /// <summary>
        /// Creates a new instance of the <see cref="CorePaymentModule"/> class.
        /// </summary>
        /// <exception cref="System.NotSupportedException">
        /// If another instance of the <see cref="CorePaymentModule"/> class has been created, and not destroyed.
        /// </exception>
        public CorePaymentModule() : base()
        {
            // Construction fails while another instance exists. Calling OnDestroy or UnInitialize
            // on the earlier instance allows a new one.
            if (isCreated)
	            throw new System.NotSupportedException("Core Payment Module cannot be installed multiple times");

            isCreated = true;
        }
		
		/// <summary>
		/// Returns the current module version
		/// </summary>
		/// <returns>The version.</returns>
		public override ModuleVersion GetVersion()
		{
			return Version;
		}

        /// <summary>
        /// Initializes the module so that we know no one can connect to it before the networking module is installed.
        /// The module provides an <see cref="IPaymentService"/> which can be resolved (and used) with any service provider.
        /// </summary>
        /// <param name="mapper">The utility used to publish services.</param>
        public override void Initialize(IDependencyMapper mapper)
        {
            IPaymentShop shop;
            CorePaymentSettings settings = CorePaymentSettings.Instance;
            // Only the Google Play shop is built here, keyed with the IAB key from the settings
            // asset. The UseAndroid and UseIOS flags are not read.
            shop = new PaymentShopGooglePlay(settings.IABKey);

            // Create listener which responds to transations.
            listener = new GameObject(GOOGLE_PLAY_LISTENER_NAME);
            listener.AddComponent<CorePaymentsGooglePlayListener>();

            _service = new PaymentService(shop);

            //DDOL and advertise as being present
            GameObject.DontDestroyOnLoad(listener);
            // Both interfaces map to the same PaymentService object under the module's Name, so
            // public and internal callers share one state.
            mapper.Map<IPaymentService>(_service, Name);
			mapper.Map<IPaymentServiceInternal>(_service, Name);
        }

        /// <summary>
        /// Called when the user has provided the module with any setup configuration.
        /// This is used to communicate with the Open Transaction logic (which verifies any purchase which might have failed).
        /// </summary>
        /// <param name="provider">The provider being used to request services.</param>
        /// <exception cref="CorePaymentModuleException">
        /// If the module has not been given its required setup, via <see cref="SetNetworkSettings"/>.
        /// </exception>.
        public override void ResolveModuleDependencies(IDependencyProvider provider)
        {
            // SetNetworkSettings must be called before dependencies are resolved, or installation
            // stops here.
            if (_networkSettings == null)
            {
                _logger.Fatal("No network settings were provided");
                throw new CorePaymentModuleException("No network settings were provided");
            }

            _logger.Debug("Creating network controller");

            ISocketService socket = Modularity.GetService<ISocketService>(Name);
            // The controller subscribes to _service events in its constructor, so Initialize must
            // already have created _service.
            _networkController = new NetworkController(socket, _service);
            _networkController.Setup(_networkSettings);
        }

        /// <summary>
        /// Sets the network settings for the payment module.
        /// </summary>
        /// <param name="networkSettings">
        /// The configuration used to handle sending payment receipts to a backend.
        /// </param>
        public void SetNetworkSettings(NetworkSettings networkSettings)
        {
            _networkSettings = networkSettings;
        }

        /// <summary>
        /// Removes the module instance from the providers it was installed in, including the <see cref="IPaymentService"/>.
        /// </summary>
        /// <param name="unmapper">The removal utility, so that each provider can easily remove the service.</param>
        public override void UnInitialize(IDependencyUnmapper unmapper)
        {
            // Services are unmapped before OnDestroy disposes them, so a lookup cannot return a
            // disposed service.
            unmapper.Unmap<IPaymentService>(Name);
            unmapper.Unmap<IPaymentServiceInternal>(Name);
            OnDestroy();
        }

        /// <summary>
        /// Called when the module is no longer being used. It will removed the payment listener for receipts
        /// and clean up any objects created through it. The completion of this call will also allow the 
        /// creation of a new <see cref="CorePaymentModule"/> in the future.
        /// </summary>
        public override void OnDestroy()
        {
            if (_service != null)
            {
                _service.Dispose();
                _networkController.Dispose();

                _networkController = null;
                _service = null;
            }
            
            if (listener != null)
            {
                GameObject.Destroy(listener);
            }

            // The flag is cleared even if Initialize never ran, so a module that failed setup does
            // not block a new instance.
            isCreated = false;
        }

        public override void OnApplicationPause(bool pauseStatus)
        {
            // A pause can arrive before Initialize or after OnDestroy, when _service is null.
            if (_service != null)
                _service.Pause(pauseStatus);
        }
    }

    /// <summary>
    /// Any exception which is created by the module, which clearly separates it from other Exceptions.
    /// </summary>
    public class CorePaymentModuleException : System.Exception
    { 
        /// <summary>
        /// Creates an exception with a custom message.
        /// </summary>
        /// <param name="message">The message used to indicate why the exception (or a sublcass) was thrown.</param>
        public CorePaymentModuleException(string message):base(message)
        {

        }
    }
}
