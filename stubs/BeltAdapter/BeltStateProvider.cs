// STAND-IN: the breathing belt's adapter is a device that is not here. This plain replacement
// lets the external mode run: its reading rises and falls like a calm breath, within the shipped
// lowerBound..upperBound (0..1000) of Zwerchfell.exe.config.
using System;
using System.Diagnostics;
using Zwerchfell.Engines;

namespace BeltAdapter
{
	public class BeltStateProvider : IExternalStateProvider
	{
		private const double Middle = 500;
		private const double Amplitude = 400;
		private const double BreathMilliseconds = 6000;

		private readonly Stopwatch _sinceReset = Stopwatch.StartNew();

		public void Reset()
		{
			_sinceReset.Restart();
		}

		/// <summary>
		/// Starts at the lowest reading, reaches the highest after half a breath.
		/// </summary>
		public int GetCurrentState()
		{
			double phase = 2 * Math.PI * _sinceReset.ElapsedMilliseconds / BreathMilliseconds;
			return (int)(Middle - Amplitude * Math.Cos(phase));
		}
	}
}
