/*
 * Keeps one shared helper whose compression agent and file cryptographer are built on first
 * request and then reused. The cryptographer's provider name comes from a configuration manager
 * that is also loaded lazily. Dispose releases only the compression agent.
 */
namespace Lorneno.Client.BusinessObjects
{
    using System;
    using Lorneno.Utility.Compression;
    using Lorneno.Utility.Encryption;

    public class ArbussingHelper : IDisposable
    {
        /// <summary>
        /// Set on the first Create call and returned by every later one; Dispose does not reset it.
        /// </summary>
        private static ArbussingHelper _objArbussingHelper = null;
        private CompressionAgent _objCompressionAgent = null;
        private FileCryptographer _objFileCryptographer = null;
        private ConfigurationManager _objConfigMgr = null;

        public static ArbussingHelper Create()
        {
            if (_objArbussingHelper == null)
            {
                _objArbussingHelper = new ArbussingHelper();
            }
            return _objArbussingHelper;
        }
        public CompressionAgent GetCompressionAgent(string sCompressionProvider)
        {
            if (_objCompressionAgent == null)
            {
                // The provider name matters only here; later calls return this agent whatever name
                // they pass.
                _objCompressionAgent = new CompressionAgent(sCompressionProvider);
            }

            return _objCompressionAgent;
        }
        public FileCryptographer GetFileCryptographer()
        {
            if (_objConfigMgr == null)
            {
                _objConfigMgr = ConfigurationManager.CreateConfiguration();
            }

            if (_objFileCryptographer == null)
            {
                string sEncryptionProvider = _objConfigMgr.GetEncryptionProviderConfiguration().ProviderName;

                _objFileCryptographer = new FileCryptographer();
                _objFileCryptographer.CreateCryptographer(sEncryptionProvider);
            }

            return _objFileCryptographer;
        }

        public void Dispose()
        {
            if (_objCompressionAgent != null)
            {
                _objCompressionAgent.Dispose();
                // Clearing the field lets a later GetCompressionAgent call build a fresh agent.
                _objCompressionAgent = null;
            }
        }
    }
}
