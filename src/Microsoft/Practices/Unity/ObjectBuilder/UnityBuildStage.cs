namespace Microsoft.Practices.Unity.ObjectBuilder
{
    /// <summary>
    /// Defines the stage in the build plan that the strategy participates in.
    /// </summary>
    public enum UnityBuildStage
    {
        /// <summary>
        /// Creating override for current build operation.
        /// </summary>
        Setup,

        /// <summary>
        /// Mapping requested type to actual type to build.
        /// </summary>
        TypeMapping,

        /// <summary>
        /// Lifetime lookup stage. Strategies that check to see
        /// if an object already exists in some lifetime container
        /// should execute here.
        /// </summary>
        Lifetime,

        /// <summary>
        /// Pre-creation stage, where any work to set up the
        /// object being built can be done.
        /// </summary>
        PreCreation,

        /// <summary>
        /// Actually create an instance of the object. Strategies
        /// that build objects execute here.
        /// </summary>
        Creation,

        /// <summary>
        /// Initialization stage. Once an object has
        /// been created, the initialization doesn't
        /// replace the built object, but does
        /// things like property setting, etc.
        /// </summary>
        Initialization,

        /// <summary>
        /// This is the final stage of the pipeline.
        /// This stage happens after the creation and
        /// initialization have been carried out.
        /// </summary>
        PostInitialization
    }
}
