using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension
{
    /// <summary>
    /// Provides program entry point.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Main entry point.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        public static async Task Main()
            => await ServiceProgram.Main(DependencyFactory.Instance);
    }
}
