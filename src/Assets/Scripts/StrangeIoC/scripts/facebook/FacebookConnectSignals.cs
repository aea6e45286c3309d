using strange.extensions.signal.impl;

// asking for the Facebook sign-in, and its result (SocialManager)
public class ConnectFacebookRequestSignal : Signal { }
public class ConnectFacebookSuccessSignal : Signal { }
public class ConnectFacebookFailureSignal : Signal { }
public class DisconnectFacebookRequestSignal : Signal { }

// the result of the Facebook connection dialog; the close signal tells whether the player got connected
public class FacebookConnectDialogSuccessSignal : Signal { }
public class FacebookConnectDialogFailureSignal : Signal { }
public class FacebookConnectDialogCloseSignal : Signal<bool> { }

// asking for the player's Facebook profile (name and ids)
public class FbUserInformationRequestSignal : Signal { }
