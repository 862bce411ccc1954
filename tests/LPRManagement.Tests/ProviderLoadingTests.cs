/*
 * Checks that the engine's static initialization fails, with its own message, when the configured
 * provider dll is missing. A new AppDomain gets a temporary config that names a dll that does not
 * exist, and LPRManager.Global is touched inside that domain. The message from the
 * TypeInitializationException is passed back through the domain's data slot, and the failed static
 * state goes away when the domain is unloaded.
 */
using System;
using System.IO;
using LPRManagement;
using Xunit;

namespace LPRManagement.Tests
{
    public class ProviderLoadingTests
    {
        /// <summary>
        /// In a fresh application domain whose config names a provider dll that is not there,
        /// reaching the engine fails with the engine's own message.
        /// </summary>
        [Fact]
        public void Engine_without_its_provider_dll_refuses_to_start()
        {
            string config = Path.Combine(Path.GetTempPath(), "lpr-noprovider-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"LprProviderDll\" value=\"NoSuchProvider.dll\" /></appSettings></configuration>");
            // The domain uses the same base directory so LPRManagement resolves, and only the
            // config file differs.
            var domain = AppDomain.CreateDomain("noprovider", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                domain.DoCallBack(TouchEngine);
                Assert.Equal("Must specify exactly one LPR Provider in app.config", domain.GetData("error"));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// The method is static, so DoCallBack needs no test instance to cross into the other
        /// domain.
        /// </summary>
        static void TouchEngine()
        {
            try
            {
                var engine = LPRManager.Global;
            }
            catch (TypeInitializationException ex)
            {
                // If no exception is thrown the slot stays null, and the assert in the caller
                // fails.
                AppDomain.CurrentDomain.SetData("error", ex.InnerException.Message);
            }
        }
    }
}
