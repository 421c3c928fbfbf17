namespace Evlevio.MVVM.WPF
{
	/// <summary>
	/// Dependency resolution source.
	/// </summary>
	public interface IDependencyResolver
	{
		/// <summary>
		/// Resolve a dependency as specified by type T.
		/// </summary>
		/// <typeparam name="T">the dependency type</typeparam>
		T Resolve<T>();
	}
}
