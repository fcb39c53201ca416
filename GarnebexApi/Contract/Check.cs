using System;

namespace Garnebex.Courier.Common.GarnebexApi.Contract
{
    /// <summary>
    /// Run-time contract checks.
    /// </summary>
    public static class Check
    {
        /// <summary>
        /// Throws <see cref="InvalidOperationException"/> when <paramref name="value"/> is null.
        /// </summary>
        public static void EnsureNotNull<T>(T value)
        {
            if (value == null)
                throw new InvalidOperationException(string.Format("Значение типа {0} не задано (null).", typeof(T).FullName));
        }
    }
}
