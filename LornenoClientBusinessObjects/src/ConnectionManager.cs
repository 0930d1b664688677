/*
 * Tracks whether the client can reach the network and raises the static OnConnection and
 * OnDisconnection events when that state flips. One shared instance is made by either factory;
 * after handlers subscribe, Enable starts a System.Timers.Timer whose tick either sends an HTTP
 * request to the instance URL or, when no URL is set, asks WinINet for the connected state and
 * then checks the static server URL. Every check writes its result to the static IsConnected
 * property, and that setter raises an event only when the value actually changes. Each check stops
 * the timer and restarts it in a finally block, so the next interval counts from the end of the
 * check.
 */
using System;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Net;
using Lorneno.Common;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// This is the clas for checking the connection availabilty. This class is singleton.
    /// </summary>
    public class ConnectionManager
    {
        private const int MAX_TRY_COUNTER = 1;
        /// <summary>
        /// Message for ProxyInitializationException, thrown when the configured proxy port cannot
        /// be parsed or a proxy user name has no password.
        /// </summary>
        private const string PROXY_EXCEPTION = "Error initializing the proxy objects. Arguments passed to initilaize the proxy object are not valid.";
        /// <summary>
        /// Handed to the timer by Enable, so it is in milliseconds.
        /// </summary>
        private double _Interval;
        /// <summary>
        /// Static, so it is shared by every instance; set only by CreateInternetConnectionManager
        /// and read when PingInternetConnection checks the server.
        /// </summary>
        private static string _ServerURL;
        static bool _IsServerConnected = false;
        /// <summary>
        /// Static state shared by every instance; written through the IsConnected setter so that
        /// changes raise the events.
        /// </summary>
        static bool _IsConnected = false;
        /// <summary>
        /// Chooses the check mode in aTimer_Elapsed: null or empty uses the internet check,
        /// anything else pings this URL; it is set only in the constructor.
        /// </summary>
        private string _url;
        /// <summary>
        /// The shared instance, set by whichever factory is called first.
        /// </summary>
        static ConnectionManager objConMgr;

        /// <summary>
        /// WinINet call whose boolean result says whether the system reports any connection;
        /// reservedValue is passed as 0.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// Static delegates behind the events; add and remove run under the synchronized accessors
        /// below.
        /// </summary>
        private static StaticEventHandler _onConnection;
        private static StaticEventHandler _onDisconnection;
        /// <summary>
        /// With no SynchronizingObject set, Elapsed runs on thread-pool threads, so the connection
        /// events can be raised off the subscriber's thread.
        /// </summary>
        private System.Timers.Timer aTimer = new System.Timers.Timer();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Interval">Interval specified for the availability check.</param>
        public ConnectionManager(double Interval)
        {
            _Interval = Interval;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Interval"> Interval specified for the availability check.</param>
        /// <param name="url"> URL for checking the availability.</param>
        public ConnectionManager(double Interval, string url)
        {
            _Interval = Interval;
            _url = url;
        }


        /// <summary>
        /// This method is used for creating Internet based connection manager.
        /// </summary>
        /// <param name="Interval"> Interval for checking the internet connectivity.</param>
        /// <param name="strServerUrl">Server URL, this will the URL which will hold the latest data.</param>
        /// <returns></returns>
        public static ConnectionManager CreateInternetConnectionManager(double Interval, string strServerUrl)
        {
            // If an instance already exists, both arguments are ignored and the existing one is
            // returned, even if the network factory created it; the server URL is then never set.
            if (objConMgr == null)
            {
                objConMgr = new ConnectionManager(Interval);
                ServerURL = strServerUrl;
            }
            return objConMgr;
        }
        /// <summary>
        /// This method is used for creating Network connection manager.
        /// </summary>
        /// <param name="Interval">Interval for checking the internet connectivity.</param>
        /// <param name="url"> URL of the server to which connectivity will be established.</param>
        /// <returns>Connection Manager</returns>
        public static ConnectionManager CreateNetworkConnectionManager(double Interval, string url)
        {
            // If an instance already exists, its interval and URL stay unchanged and it is
            // returned as is.
            if (objConMgr == null)
            {
                objConMgr = new ConnectionManager(Interval, url);
            }
            return objConMgr;
        }

        public static event StaticEventHandler OnConnection
        {
            // On a static accessor, Synchronized locks on the type, so concurrent subscriptions do
            // not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _onConnection += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _onConnection -= value;
            }
        }

        public static event StaticEventHandler OnDisconnection
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _onDisconnection += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _onDisconnection -= value;
            }
        }

        /// <summary>
        /// The connection availabilty check interval time
        /// </summary>
        public double Interval
        {
            get
            {
                return _Interval;
            }
        }

        /// <summary>
        /// Server URL for checking the connection and data availability.
        /// </summary>
        private static string ServerURL
        {
            get
            {
                return _ServerURL;
            }
            set
            {
                _ServerURL = value;
            }
        }

        /// <summary>
        /// URL for Network  connection. This property will be accessed internally.
        /// </summary>
        public string Url
        {
            get
            {
                return _url;
            }
        }
       
        /// <summary>
        /// This method is for publishing the disconnection.
        /// </summary>
        public static void  PublishDisconnection()
        {
            // When currently connected, the setter flips the flag and raises OnDisconnection once;
            // when already disconnected, OnDisconnection is raised directly, so every further call
            // raises it again.
            if (IsConnected)
            {
                IsConnected = false;
                return;
            }

            if(_onDisconnection != null)
                _onDisconnection();
        }

        /// <summary>
        /// This method is for publishing connection.
        /// </summary>
        public static void PublishConnection()
        {
            // Mirrors PublishDisconnection: a change raises OnConnection through the setter, and a
            // call while already connected raises it directly.
            if (!IsConnected)
            {
                IsConnected = true;
                return;
            }

            if (_onConnection != null)
                _onConnection();
        }


        /// <summary>
        /// This method is for publishing disconnection of server.
        /// </summary>
        public static void PublishServerDisconnection()
        {
            // Writes the field, not the property, so IsConnected and the events stay unchanged;
            // the next internet check will request the server URL again.
            _IsServerConnected = false;
        }

        /// <summary>
        /// This method is for publishing connection of server.
        /// </summary>
        public static void PublishServerConnection()
        {
            // Once this flag is true, each internet check where WinINet reports a connection
            // reports connected without contacting the server.
            _IsServerConnected = true;
        }

        /// <summary>
        /// This flag is for server availability. 
        /// </summary>
        private static bool IsServerConnected
        {
            get
            {
                return _IsServerConnected;
            }
            set
            {
                // Changes only are copied into IsConnected; for example, false to true also sets
                // IsConnected to true, which raises OnConnection if the client was disconnected.
                if (_IsServerConnected != value)
                {
                    _IsServerConnected = value;
                    IsConnected = value;
                }
            }
        }


        /// <summary>
        /// Connection flag
        /// </summary>
        private static bool IsConnected
        {
            get
            {
                return _IsConnected;
            }
            set
            {
                // Events fire only on transitions: setting true while already true, or false while
                // already false, does nothing.
                if (value)
                {
                    // The flag changes whether or not a handler is subscribed. The event is
                    // raised only when a subscriber is present.
                    if (!_IsConnected)
                    {
                        _IsConnected = value;
                        if (_onConnection != null)
                            _onConnection();
                    }

                }
                else
                {
                    if (_IsConnected)
                    {
                        _IsConnected = value;
                        if (_onDisconnection != null)
                            _onDisconnection();
                    }
                }
            }
        }

        /// <summary>
        /// Activating the timer.
        /// </summary>
        public void Enable()
        {
            // Starting from connected means a first failing check raises OnDisconnection while a
            // first passing check raises nothing; OnConnection fires here only if the state was
            // disconnected before.
            IsConnected = true;
            aTimer.Elapsed += new ElapsedEventHandler(aTimer_Elapsed);
            // The interval is set before enabling, so the first check runs one interval after
            // Enable.
            aTimer.Interval = _Interval;
            aTimer.Enabled = true;
        }

        /// <summary>
        /// This method is used for checking the server's availability.
        /// </summary>
        /// <param name="url"></param>
        private void PingUrl(object url)
        {
            // The timer stays stopped while the request is outstanding, so ticks cannot pile up
            // during a slow request.
            aTimer.Enabled = false;
            HttpWebRequest objRequest;
            HttpWebResponse objResponse = null;

            try
            {

                objRequest = (HttpWebRequest)WebRequest.Create(url.ToString());
                objRequest.AllowAutoRedirect = true;

                // Proxy settings are read from configuration on every check, so a change takes
                // effect on the next tick.
                ConfigurationManager obj = ConfigurationManager.CreateConfiguration();
                ConfigProxyInformation proxyInfo = obj.GetProxyInformation();

                if (proxyInfo.ProxyMode)
                {
                    int proxyPort = 0;
                    try
                    {
                        // ArgumentException also covers a null port. Either wrapped error, and a
                        // FormatException from a non-numeric port, reaches the outer catch, so the
                        // check reports disconnected.
                        proxyPort = Int32.Parse(proxyInfo.ServerPort);
                    }
                    catch (ArgumentException ae)
                    {
                        throw new ProxyInitializationException(PROXY_EXCEPTION, ae);
                    }
                    catch (OverflowException oe)
                    {
                        throw new ProxyInitializationException(PROXY_EXCEPTION, oe);
                    }

                    WebProxy myProxy = new WebProxy(proxyInfo.ProxyServerName, proxyPort);
                    // A non-empty user name selects explicit credentials and then requires a
                    // password; otherwise the proxy uses the process's default credentials.
                    if ((proxyInfo.ProxyUserName != string.Empty) || (proxyInfo.ProxyUserName.Length != 0))
                    {
                        string userPassword = proxyInfo.ProxyPassword;
                        if (userPassword == string.Empty)
                        {
                            throw new ProxyInitializationException(PROXY_EXCEPTION);
                        }
                        NetworkCredential credential = new NetworkCredential(proxyInfo.ProxyUserName, userPassword, proxyInfo.DomainName);
                        myProxy.Credentials = credential;
                    }
                    else
                    {
                        myProxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    objRequest.Proxy = myProxy;
                }
                else
                {
                    // Without proxy mode the request uses the default proxy settings and the
                    // process's default credentials.
                    objRequest.Proxy = WebProxy.GetDefaultProxy();
                    objRequest.Credentials = CredentialCache.DefaultCredentials;
                }

                // No keep-alive and HTTP/1.0 make each check open and close its own connection.
                objRequest.KeepAlive = false;

                objRequest.ProtocolVersion = HttpVersion.Version10;

                // 120000 ms is two minutes, so an unreachable host can keep the timer stopped that
                // long before disconnection is reported.
                objRequest.Timeout = 120000;

                // Redirects are followed, and GetResponse throws WebException for error statuses
                // such as 404 or 500, which then go to the catch.
                objResponse = (HttpWebResponse)objRequest.GetResponse();

                // Only status 200 counts as connected; any other status that returns without an
                // exception, such as 204, reports disconnected.
                if ((int)objResponse.StatusCode == 200)
                {
                    IsConnected = true;
                    return;
                }

                IsConnected = false;

            }

            catch (Exception)
            {
                // Any failure, including proxy configuration errors, reports disconnected; the
                // finally block below restarts the timer as well.
                aTimer.Enabled = true;
                IsConnected = false;
            }

            finally
            {
                // The finally block also runs after the early return, so the timer restarts on
                // every path.
                aTimer.Enabled = true;
                if (objResponse != null)
                    objResponse.Close();
            }
        }

        /// <summary>
        /// Same request setup as PingUrl, but the result is returned instead of written to
        /// IsConnected, so PingInternetConnection decides the state; any exception yields false.
        /// </summary>
        private bool PingServerUrl(object url)
        {
            aTimer.Enabled = false;
            HttpWebRequest objRequest;
            HttpWebResponse objResponse = null;

            try
            {

                // If no server URL was set, url is null and this call throws inside the try, so
                // the method returns false.
                objRequest = (HttpWebRequest)WebRequest.Create(url.ToString());
                objRequest.AllowAutoRedirect = true;

                ConfigurationManager obj = ConfigurationManager.CreateConfiguration();
                ConfigProxyInformation proxyInfo = obj.GetProxyInformation();

                if (proxyInfo.ProxyMode)
                {
                    int proxyPort = 0;
                    try
                    {
                        proxyPort = Int32.Parse(proxyInfo.ServerPort);
                    }
                    catch (ArgumentException ae)
                    {
                        throw new ProxyInitializationException(PROXY_EXCEPTION, ae);
                    }
                    catch (OverflowException oe)
                    {
                        throw new ProxyInitializationException(PROXY_EXCEPTION, oe);
                    }

                    WebProxy myProxy = new WebProxy(proxyInfo.ProxyServerName, proxyPort);
                    if ((proxyInfo.ProxyUserName != string.Empty) || (proxyInfo.ProxyUserName.Length != 0))
                    {
                        string userPassword = proxyInfo.ProxyPassword;
                        if (userPassword == string.Empty)
                        {
                            throw new ProxyInitializationException(PROXY_EXCEPTION);
                        }
                        NetworkCredential credential = new NetworkCredential(proxyInfo.ProxyUserName, proxyInfo.ProxyPassword, proxyInfo.DomainName);
                        myProxy.Credentials = credential;
                    }
                    else
                    {
                        myProxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    objRequest.Proxy = myProxy;
                }
                else
                {
                    objRequest.Proxy = WebProxy.GetDefaultProxy();
                    objRequest.Credentials = CredentialCache.DefaultCredentials;
                }

                objRequest.KeepAlive = false;

                objRequest.ProtocolVersion = HttpVersion.Version10;

                objRequest.Timeout = 120000;

                objResponse = (HttpWebResponse)objRequest.GetResponse();

                if ((int)objResponse.StatusCode == 200)
                {
                    return true;
                }

                return false;

            }

            catch (Exception)
            {
                aTimer.Enabled = true;
                return false;
            }

            finally
            {
                aTimer.Enabled = true;
                if (objResponse != null)
                    objResponse.Close();
            }
        }

        /// <summary>
        ///  Monitoring the Internet connectivity
        /// </summary>
        /// <param name="obj">dummy object</param>
        private void PingInternetConnection(object obj)
        {
            // Combines the WinINet state with the cached server flag and, when needed, an HTTP
            // check of the server URL.
            try
            {
                aTimer.Enabled = false;
                int desc;

                // The description flags in desc are not read; only the boolean result decides the
                // path. WinINet is there only on Windows; elsewhere the server URL alone decides.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT || InternetGetConnectedState(out desc, 0))
                {
                    // A cached server flag skips the HTTP request; within this class, only
                    // PublishServerDisconnection clears it.
                    if (IsServerConnected)
                    {
                        IsConnected = true;
                        return;
                    }
                    else
                    {
                        // On success the server flag is cached, and its setter also sets
                        // IsConnected to true, so later ticks skip the request.
                        if (PingServerUrl(ServerURL))
                        {
                            IsServerConnected = true;
                            IsConnected = true;
                            return;
                        }
                        IsConnected = false;
                        return;
                    }
                }
                else
                {
                    // WinINet reports no connection, so disconnected is reported without
                    // contacting the server.
                    IsConnected = false;
                    return;
                }
            }
            catch (Exception)
            {
                // Any unexpected error during the check reports disconnected instead of reaching
                // the timer thread.
                IsConnected = false;
                return;
            }
            finally
            {
                aTimer.Enabled = true;
            }

        }


        private void aTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The instance URL is fixed at construction, so each instance always uses the same
            // kind of check.
            if (Url == null || Url == string.Empty)
            {

                PingInternetConnection(new object());
                return;
            }
            PingUrl(Url);

        }
    }
}
