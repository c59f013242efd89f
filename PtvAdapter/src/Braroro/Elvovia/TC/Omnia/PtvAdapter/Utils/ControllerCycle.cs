using System;

// ReSharper disable once CheckNamespace
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
	/// <summary>
	/// One controller status sample: the phase that became active and when.
	/// </summary>
	internal class ControllerCycle
	{
		/// <summary>
		/// Phase
		/// </summary>
		public int Phase { get; set; }

		/// <summary>
		/// Status timestamp
		/// </summary>
		public DateTime StatusTime { get; set; }

		/// <summary>
		/// The cycle lenght
		/// </summary>
		public int CycleLen { get; set; }

		/// <summary>
		/// Ax controller cycle string repersentation for debug
		/// </summary>
		public override string ToString()
		{
			return $"StatusTime: {StatusTime} - Phase: {Phase} - CycleLen: {CycleLen}";
		}
	}
}
