// Replaces the framework's web-controller base (not in the repo) with an ASP.NET Core controller.
using Microsoft.AspNetCore.Mvc;

namespace Braroro.Elvovia.TC.Libs.Hosting.AspNetCore
{
    public abstract class HostedControllerBase : ControllerBase
    {
        /// <summary>Answers that the service is up.</summary>
        protected ActionResult<string> OnPing() => Ok("pong");
    }
}
