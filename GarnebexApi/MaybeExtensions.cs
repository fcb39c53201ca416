using System;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Null-safe access chains (maybe monad).
    /// </summary>
    public static class MaybeExtensions
    {
        /// <summary>
        /// Returns <paramref name="failureValue"/> when <paramref name="o"/> is null, otherwise the result of <paramref name="evaluator"/>.
        /// </summary>
        public static TResult Return<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator, TResult failureValue)
        {
            if (evaluator == null)
                throw new ArgumentNullException("evaluator");
            return o == null ? failureValue : evaluator(o);
        }

        /// <summary>
        /// Returns the default of <typeparamref name="TResult"/> when <paramref name="o"/> is null, otherwise the result of <paramref name="evaluator"/>.
        /// </summary>
        public static TResult Return<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator)
        {
            return o.Return(evaluator, default(TResult));
        }

        /// <summary>
        /// Returns null when <paramref name="o"/> is null, otherwise the result of <paramref name="evaluator"/>.
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator)
            where TResult : class
        {
            return o.Return(evaluator, null);
        }
    }
}
