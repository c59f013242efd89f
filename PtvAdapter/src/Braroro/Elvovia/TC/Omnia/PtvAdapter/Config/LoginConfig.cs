/*
 * Settings tagged LoginTask: only a timer and an enabled switch, with no queues or files.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("LoginTask")]
    public class LoginConfig : ILoginConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }
    }
}
