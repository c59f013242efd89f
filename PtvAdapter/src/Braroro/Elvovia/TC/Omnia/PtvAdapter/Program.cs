/*
 * Starts the service by passing the shared dependency factory to the chassis entry point and
 * awaiting it until it ends.
 */
using System;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using Braroro.Elvovia.Libs.DependencyInjection;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter
{
	public static class Program
	{
		public static async Task Main()
		{
			await ServiceProgram.Main(DependencyFactory.Instance);
		}
	}
}
