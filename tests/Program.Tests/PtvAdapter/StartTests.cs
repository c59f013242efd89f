/*
 * Starts the adapter with its login task enabled, then checks that its web host answers api/ping
 * and that exactly one login posted the adapter user.
 */
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.PtvAdapter
{
    public class StartTests
    {
        [Fact]
        public async Task StartsItsWebHostAndLogsInAtStart()
        {
            using var host = new AdapterHost().Start(("LoginTask:Enabled", "true"));

            Assert.Equal("pong", await host.Http.GetStringAsync(host.Url("api/ping")));
            Assert.Contains("username=adapter", Assert.Single(host.Received("POST", "login")));
        }
    }
}
