namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// This interface is implemented by extensions that need to know the container they
    /// got added to for their own configuration.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Normally, extensions can only access the container they are acting on when their Initialize
    /// method is called by the container, but they don't have visibility to any reference the
    /// container has to itself. This interface allows the container to set its own reference in
    /// the extension at the time the extension is added to it, so that they can do their
    /// own extension-specific registration with that reference.
    /// </para>
    /// </remarks>
    public interface IUnityContainerExtensionConfigurator
    {
        /// <summary>
        /// Returns the <see cref="IUnityContainer"/> this extension was added to.
        /// </summary>
        IUnityContainer Container { get; }
    }
}
