namespace Io.Github.ValsaVo.Internal.DependencyResolution
{
    /// <summary>Only used to resolve dependency version requirements at compile time.</summary>
    public sealed class Anchor
    {
        /// <summary>Only used to resolve dependency version requirements at compile time.</summary>
        public Anchor()
        {
            // Each construction ties the dependency assembly into the compile-time references.
            // Removing a call drops that version requirement.
            new global::Amazon.CDK.Internal.DependencyResolution.Anchor();
            new global::Constructs.Internal.DependencyResolution.Anchor();
        }
    }
}
