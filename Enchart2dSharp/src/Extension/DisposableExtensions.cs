using System.Reactive.Disposables;

namespace Enchart2dSharp.Extension
{
    internal static class DisposableExtensions
    {
        /// <summary>
        /// Adds the subscription to the composite, which disposes it along with the rest.
        /// </summary>
        public static T AddTo<T>(this T disposable, CompositeDisposable disposables) where T : IDisposable
        {
            disposables.Add(disposable);
            return disposable;
        }
    }
}
