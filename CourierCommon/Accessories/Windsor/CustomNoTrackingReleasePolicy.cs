using Castle.MicroKernel;

namespace Garnebex.Courier.Common.CourierCommon.Accessories.Windsor
{
    /// <summary>
    /// Release policy that keeps no reference to resolved components, so the container never
    /// holds them alive; releasing and disposing them is up to the caller.
    /// </summary>
    public class CustomNoTrackingReleasePolicy : IReleasePolicy
    {
        /// <summary>
        /// Returns this policy: sub-containers track nothing either.
        /// </summary>
        public IReleasePolicy CreateSubPolicy()
        {
            return this;
        }

        /// <summary>
        /// Always false: no instance is tracked.
        /// </summary>
        public bool HasTrack(object instance)
        {
            return false;
        }

        /// <summary>
        /// Does nothing: no instance is tracked.
        /// </summary>
        public void Release(object instance)
        {
        }

        /// <summary>
        /// Does nothing: the instance is not tracked.
        /// </summary>
        public void Track(object instance, Burden burden)
        {
        }

        /// <summary>
        /// Does nothing: there is nothing to free.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
