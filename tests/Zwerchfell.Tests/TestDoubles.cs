/*
 * Supplies the fakes that the shape tests build on. A test makes a ZwerchfellConfig on a fresh
 * ShippedConfig copy and hands it, with an engine, to Resolver to get view models. It moves time
 * only by advancing TestTimer. The remaining doubles return preset values and record how they were
 * called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Evlevio.MVVM.WPF;
using Zwerchfell.Config;
using Zwerchfell.Engines;
using Zwerchfell.Models;
using Zwerchfell.Services;
using Zwerchfell.ViewModels;

namespace Zwerchfell.Tests
{
	/// <summary>
	/// A fresh copy of the shipped Zwerchfell.exe.config beside it in the build output, so that saving
	/// leaves the shipped file alone.
	/// </summary>
	static class ShippedConfig
	{
		public static string Copy()
		{
			// The shipped config is found by the .NET convention of the assembly path plus
			// ".config".
			string shipped = typeof(ZwerchfellConfig).Assembly.Location + ".config";
			// A Guid name gives every test its own copy, and File.Copy never meets an existing
			// target.
			string path = Path.Combine(Path.GetDirectoryName(shipped), "saved-" + Guid.NewGuid() + ".config");
			File.Copy(shipped, path);
			return path;
		}
	}

	/// <summary>
	/// Resolves the view models as the scenario containers do, around the given config and engine.
	/// </summary>
	class Resolver : IDependencyResolver
	{
		public readonly Dictionary<Type, Func<object>> Factories = new Dictionary<Type, Func<object>>();

		public Resolver(ZwerchfellConfig config, IEngine engine, IConfirmation confirmation)
		{
			ZwerchfellOptionsViewModel displayPage = new ZwerchfellOptionsViewModel(config);
			AnimatedEngineOptionsViewModel animationPage = new AnimatedEngineOptionsViewModel(config, confirmation);
			// The options pages are built once and shared by every Resolve call, while each
			// ZwerchfellViewModel gets new bounds.
			Factories[typeof(ZwerchfellOptionsViewModel)] = () => displayPage;
			Factories[typeof(AnimatedEngineOptionsViewModel)] = () => animationPage;
			Factories[typeof(ZwerchfellViewModel)] = () =>
			{
				ZwerchfellBounds bounds = new ZwerchfellBounds(config);
				return new ZwerchfellViewModel(this, new ZwerchfellPoints(bounds), engine, bounds, config);
			};
		}

		public T Resolve<T>()
		{
			// A type with no registered factory throws KeyNotFoundException.
			return (T)Factories[typeof(T)]();
		}
	}

	class TestTimer : ITimer
	{
		public long Ticks { get; set; }

		public void AdvanceMilliseconds(int milliseconds)
		{
			// TicksPerMillisecond is 10,000, so advancing 2000 ms adds 20,000,000 ticks.
			Ticks += milliseconds * TimeSpan.TicksPerMillisecond;
		}
	}

	class TestStateProvider : IExternalStateProvider
	{
		public int Reading;
		public int Resets;

		public void Reset()
		{
			// Counts calls so a test can check how often the engine reset its source.
			Resets++;
		}

		public int GetCurrentState()
		{
			return Reading;
		}
	}

	class TestConfirmation : IConfirmation
	{
		public bool Answer;
		public string Question;
		public string Title;

		public bool Ask(string question, string title)
		{
			Question = question;
			Title = title;
			// Answer starts false, so an unset double declines.
			return Answer;
		}
	}
}
