using System;
using System.Linq;
using ValviVik.CribMaster.Util;
using Xunit;

namespace ValviVikCribMasterUtil.Tests
{
    // log4net configured from the program's configuration file, exceptions kept in the
    // in-memory buffer, and a logger that never throws.
    public class LoggingTests
    {
        [Fact]
        public void ConfiguredLoggingKeepsLoggedExceptionsInMemory()
        {
            StaticLogger<LoggingTests>.ConfigureLogging();

            WxException.LogException(new WxException("drawer jammed"));

            var events = WxException.GetLoggerEvents();
            Assert.NotNull(events);
            Assert.Contains(events, e => e.RenderedMessage == "WxException Exception: drawer jammed");
        }

        [Fact]
        public void SafeLoggerSurvivesBadFormatsAndNullArguments()
        {
            StaticLogger<LoggingTests>.ConfigureLogging();
            var logger = new SafeLogger(typeof(LoggingTests));

            logger.LogError("{0} {1} {2}", "only one");
            logger.LogInfo("{0}", null);
            logger.LogErrorException("failed", null);
            StaticLogger<LoggingTests>.LogDebug("{x}", 1);
        }

        [Fact]
        public void InnermostExceptionIsTheBottomOfTheChain()
        {
            var root = new InvalidOperationException("disk full");
            var wrapped = new WxException("save failed", new Exception("portal", root));

            Assert.Same(root, ExceptionHelper.GetInnermostException(wrapped));
            Assert.Equal("disk full", ExceptionHelper.GetInnermostMessage(wrapped));
            Assert.Equal("plain", ExceptionHelper.GetInnermostMessage(new Exception("plain")));
            Assert.Null(ExceptionHelper.GetInnermostException(null));
            Assert.Equal(string.Empty, ExceptionHelper.GetInnermostMessage(null));
        }
    }
}
