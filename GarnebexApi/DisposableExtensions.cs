using System;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Helpers for <see cref="IDisposable"/>.
    /// </summary>
    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposes <paramref name="disposable"/> if it is not null and swallows any exception from its Dispose.
        /// </summary>
        public static void SafeDispose(this IDisposable disposable)
        {
            if (disposable == null)
                return;
            try
            {
                disposable.Dispose();
            }
            catch (Exception)
            {
                // A failing Dispose must not hide the work already done by the caller.
            }
        }
    }
}
